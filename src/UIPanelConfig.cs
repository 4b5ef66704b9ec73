/// <summary>
/// The options screen. Its rows (UILanguageCtrl, the Toggle* pieces, UIResolutionOptions, each
/// under a UIOptionAreaCtrl) read and save their own settings; a language change reopens this panel
/// so every LocalizeText on it reads the new language.
/// </summary>
public class UIPanelConfig : UIPanel
{
}
