namespace SmartStim.Forms
{
	/// <summary>
	/// Asks for the user name and password of a new account.
	/// </summary>
	public class RegisterForm : LoginForm
	{
		public RegisterForm() : base("Register a new account", "Username :")
		{
		}
	}
}
