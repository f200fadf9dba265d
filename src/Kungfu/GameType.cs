namespace Kungfu {
	/// <summary>
	/// Room types passed to BaseOnlineMenuRoom.ActionQuickPlay; PriroRenKungfu has one room list.
	/// </summary>
	public static class GameType {
		public const int KungFu = 0;
	}
}
