/*
 * Declares delegates that export values to a JsonWriter, convert imported values and create
 * IJsonWrapper instances; the generic ones are public.
 */
namespace LitJson
{
	internal delegate void ExporterFunc(object obj, JsonWriter writer);

	public delegate void ExporterFunc<T>(T obj, JsonWriter writer);

	internal delegate object ImporterFunc(object input);

	public delegate TValue ImporterFunc<TJson, TValue>(TJson input);

	public delegate IJsonWrapper WrapperFactory();
}
