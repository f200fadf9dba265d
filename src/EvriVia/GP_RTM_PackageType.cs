namespace EvriVia {
	public enum GP_RTM_PackageType  {
		/// <summary>
		/// Matches GP_RTM_MessageType numbering, so a cast maps one to the other.
		/// </summary>
		RELIABLE = 0,  //<----- RELIABLE package - will send it one more time if you did not get the ack 
		UNRELIABLE =1 //<----- unreliable package - has no guarantees about delivery and is sent only once
	}
}
