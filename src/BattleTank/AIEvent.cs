namespace BattleTank
{
	/// <summary>
	/// An input or AI event: type is the heading it turns to, code the key it stands for.
	/// </summary>
	public class AIEvent
	{
		public string type;
		public string code;

		public AIEvent (string getType)
		{
			type = getType;
		}

		public AIEvent (string getType, string getCode)
		{
			type = getType;
			code = getCode;
		}
	}
}
