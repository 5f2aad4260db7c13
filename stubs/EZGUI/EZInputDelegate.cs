// Stand-in for EZ GUI's EZInputDelegate: called with every input a control receives.
public delegate void EZInputDelegate(ref POINTER_INFO ptr);
