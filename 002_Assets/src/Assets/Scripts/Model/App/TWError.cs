public static class TWError {
	public const ErrorType PROD_ORDER_CREATE_ERR = ErrorType.LogicalResponse;
}
