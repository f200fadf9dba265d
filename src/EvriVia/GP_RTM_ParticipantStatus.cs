namespace EvriVia {
public enum GP_RTM_ParticipantStatus{
	/// <summary>
	/// Zero means not yet invited, so an unset status reads as outside the room.
	/// </summary>
	STATUS_NOT_INVITED_YET = 0, //<----- not invited yet, not a part of the room yet
	STATUS_INVITED = 1,         //<----- invited to the real time match or room
	STATUS_JOINED = 2,          //<----- joined the real time match or room
	STATUS_DECLINED = 3,        //<----- declined the invintation to the match or room
	STATUS_LEFT = 4,            //<----- left the real time match or room
	STATUS_FINISHED = 5,        //<----- finished playing or left the room (the difference between finished and left is that finished is an indication of voluntary departure)
	STATUS_UNRESPONSIVE = 6    //<----- became unresponsive
}
}
