/// <summary>
/// Session failure reasons, covering missing sessions, kick errors, leader checks and removal.
/// </summary>
internal enum SessionError
{
	SessionNoLongerExists,
	KickTargetIsNotInsession,
	UserIsNotSessionLeader,
	UserRemovedFromSession,
	ErrorKickingFromSession
}
