namespace EvriVia {
public enum GP_RTM_RoomStatus{
	/// <summary>
	/// The only negative member; the real statuses run from 0 to 3 in progress order.
	/// </summary>
	ROOM_VARIANT_DEFAULT = -1,
	ROOM_STATUS_INVITING = 0,      //<----- invitation to the room has sent
	ROOM_STATUS_AUTO_MATCHING = 1, //<----- players are currently auto-matched
	ROOM_STATUS_CONNECTING = 2,    //<----- room has been created and Google Play services is currently attempting to connect all player clients to the room
	ROOM_STATUS_ACTIVE = 3         //<----- room is active
}
}
