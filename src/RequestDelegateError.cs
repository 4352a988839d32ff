/// <summary>
/// Why a request gave no result: the transport's or the server's message.
/// </summary>
public class RequestDelegateError
{
	public string message;

	public RequestDelegateError(string message)
	{
		this.message = message;
	}
}
