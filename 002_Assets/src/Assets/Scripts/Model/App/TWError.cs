/// <summary>
/// Errors the TWS server reports, as error types.
/// </summary>
public static class TWError {
	public const ErrorType PROD_ORDER_CREATE_ERR = ErrorType.LogicalResponse;
}
