// Stand-in for the EZ GUI menu library (a bought asset no registry serves): a small working replacement, only the members the scripts call.
public delegate void EZValueChangedDelegate(IUIObject obj);
