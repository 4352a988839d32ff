// Stands in for the sign-in plug-in (AuthTokenAcquirer, AuthProvider): no account service here, so sign-in always fails.
using System;

public enum AuthProvider { GOOGLE }

public class AuthTokenAcquirer
{
	readonly AuthProvider provider;

	AuthTokenAcquirer(AuthProvider provider)
	{
		this.provider = provider;
	}

	public static AuthTokenAcquirer Create(AuthProvider provider)
	{
		return new AuthTokenAcquirer(provider);
	}

	/// <summary>Answers (success, error): never signed in.</summary>
	public void Authenticate(Action<bool, string> callback)
	{
		callback(false, provider + " sign-in is not available");
	}
}
