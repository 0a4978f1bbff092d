/// <summary>
/// Three choices of when on-demand content is cleared: on app exit, on slot exit, or by the system.
/// </summary>
public enum OnDemandClearSettings
{
	OnAppExit,
	OnSlotExit,
	SystemControlled,
}
