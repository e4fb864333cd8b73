namespace SmartStim.Forms
{
	/// <summary>
	/// Asks for the name of a new chat room and its password; an empty password leaves the room
	/// open.
	/// </summary>
	public class CreateNewChatRoomForm : LoginForm
	{
		public CreateNewChatRoomForm() : base("Create a new chatroom", "Room name :")
		{
		}

		public string RoomName
		{
			get { return Username; }
			set { Username = value; }
		}
	}
}
