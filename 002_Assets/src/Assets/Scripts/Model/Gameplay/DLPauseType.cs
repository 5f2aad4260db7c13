/**
 * Reasons for a pause event to be sent to listeners.
 */
public enum DLPauseType {
	OPTIONS, TUTORIAL, INACTIVE, VOLUME, CONFIRM_EXIT
}
