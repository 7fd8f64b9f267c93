/*
 * Five parser positions used inside LitJson, numbered zero to four.
 */
namespace LitJson
{
	internal enum Condition
	{
		InArray,
		InObject,
		NotAProperty,
		Property,
		Value
	}
}
