/**
 * Something that provides time data.. The speed property
 * is used to determine how fast to play (1 is normal).
 */
public interface DLTimeProvider {
	
	float PlayTime { get; set; }
	
	float Speed { get; }

}
