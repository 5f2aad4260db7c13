// Stand-in for EZ GUI's EZValueChangedDelegate: called when a control's value changes (a tap on a button).
public delegate void EZValueChangedDelegate(IUIObject obj);
