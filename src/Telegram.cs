/*
 * A plain message record: integer ids, a dispatch time and two untyped payloads.
 */
using UnityEngine;

public class Telegram
{
	public int Sender;
	public int Receiver;
	public int Msg;
	public float DispatchTime;
	public object SendObj;
	public object ExtraInfo;
}
