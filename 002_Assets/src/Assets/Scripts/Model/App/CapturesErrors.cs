/// <summary>
/// Shared error contract: a flag, a message and an error category.
/// </summary>
public interface CapturesErrors
{
	bool IsError{ get; }
	
	string Error{ get; }
	
	ErrorType ErrorType{ get; }
}
