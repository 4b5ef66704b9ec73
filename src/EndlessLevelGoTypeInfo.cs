/// <summary>
/// Names for the kinds of the next endless level. The kinds themselves are
/// EndlessLevelModeCtrl.ENextToGoType, the type of NextToGoType, so readers compare against these.
/// </summary>
public class EndlessLevelGoTypeInfo
{
	public static class EGoType
	{
		public const EndlessLevelModeCtrl.ENextToGoType Normal = EndlessLevelModeCtrl.ENextToGoType.Normal;
	}
}
