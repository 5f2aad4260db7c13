/// <summary>
/// Three-way choice: no override, or an explicit true or false.
/// </summary>
public enum EditorBoolOverride {
	NONE,
	TRUE,
	FALSE
}
