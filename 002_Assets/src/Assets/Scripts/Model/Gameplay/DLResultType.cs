/**
 * Used to keep track of the result text and sounds
 * that should play.
 */
public enum DLResultType {
	/// <summary>
	/// INACTIVE is 0, the default value of this type.
	/// </summary>
	INACTIVE, PERFECT, GOOD, OK, FAIL
}
