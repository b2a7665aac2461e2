// Does ZWCAD's part and no more: loads the module through its entry point, unloads it, and prints each answer.
unsafe
{
	System.Console.WriteLine("kInitAppMsg: " + Module1.zcrxEntryPoint(ZcRx.AppMsgCode.kInitAppMsg, null));
	System.Console.WriteLine("kUnloadAppMsg: " + Module1.zcrxEntryPoint(ZcRx.AppMsgCode.kUnloadAppMsg, null));
}
