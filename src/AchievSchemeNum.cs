/// <summary>
/// Achievement indices that other scripts name; IsAchievenment_5 leaves index 4 to
/// ApplicationFocussc.
/// </summary>
public enum AchievSchemeNum
{
	SHARE = 4,
}
