/*
 * Tests language choice in the main menu scene. A saved m_Language preference wins over the system
 * UI culture; the system culture is used only while nothing is saved. The next and previous
 * buttons save and apply the choice. Localized text, font, image and material are checked to
 * follow the current language.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LanguageTests : Scene
{
	public LanguageTests () : base("MainMenu_New_backup") {}

	static Language StartIn (string culture)
	{
		// The machine culture is put back in finally, even if spawning throws, so other tests are
		// not run under the swapped culture.
		CultureInfo machine = CultureInfo.CurrentUICulture;
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		try { Language l = Host.Spawn<Language>(); Host.Frame(); return l; }
		finally { CultureInfo.CurrentUICulture = machine; }
	}

	[Fact]
	public void SavedChoiceButtonsAndLocalizedTextImageAndMaterial ()
	{
		PlayerPrefs.SetString("m_Language", "Chinese");
		// The system culture is French but Chinese is saved, so Chinese is expected.
		Language language = StartIn("fr-FR");
		Assert.Equal(Language.gameLanguage.Chinese, language.currentLanguage);

		LocalizationManager text = Host.Spawn<LocalizationManager>(setup: t => t.gameObject.AddComponent<Text>());
		LocalizationManager image = Host.Spawn<LocalizationManager>(setup: i => {
			i.gameObject.AddComponent<Image>();
			i.change = LocalizationManager.localize.Image;
			i.processAt = LocalizationManager.processingTime.Realtime;
		});
		MaterialLocalization material = Host.Spawn<MaterialLocalization>(setup: m => m.gameObject.AddComponent<Renderer>());
		Host.Frame();
		Assert.Equal((text.chineseText, text.chineseFont), (text.m_TextField.text, text.m_TextField.font));
		Assert.Same(image.chineseImage, image.m_Image.sprite);
		Assert.Same(material.ChineseTexture, material.GetComponent<Renderer>().material.mainTexture);

		// Next moves from Chinese to English. The Realtime image updates, but the text, left at
		// its default processing time, keeps the Chinese string.
		language.OnNextButtonClicked();
		Host.Frame();
		Assert.Equal(("English", Language.gameLanguage.English), (PlayerPrefs.GetString("m_Language"), language.currentLanguage));
		Assert.Same(image.englishImage, image.m_Image.sprite);
		Assert.Equal(text.chineseText, text.m_TextField.text);
		// No frame runs before this check, so the previous button must save Chinese immediately.
		language.OnPreviousButtonClicked();
		Assert.Equal("Chinese", PlayerPrefs.GetString("m_Language"));
	}

	[Theory]
	[InlineData("zh-CN", null, Language.gameLanguage.Chinese)]
	[InlineData("zh-CN", "English", Language.gameLanguage.English)]
	public void AnEnglishOrChineseSystemIsTakenOnlyUntilAChoiceIsSaved (string culture, string saved, Language.gameLanguage shown)
	{
		if (saved != null) PlayerPrefs.SetString("m_Language", saved);
		Assert.Equal(shown, StartIn(culture).currentLanguage);
		Assert.Equal(shown.ToString(), PlayerPrefs.GetString("m_Language"));
	}
}
