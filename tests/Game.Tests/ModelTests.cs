/*
 * Checks the game model's lookups and text rules one by one: league and grade caps, difficulty
 * warnings, status effect icons, Korean particle choice, the skill and web resource tables, text
 * lookup per language, and asset bundle flags. Each test calls a static extension or a DB directly
 * and compares the result with a fixed value, with no server running. xUnit builds a new instance
 * for every test, so the constructor and Dispose call EngineLoop.Reset before and after each one.
 */
using System;
using System.Collections.Generic;
using BlackSurvival.Model;
using UnityEngine;
using Xunit;

public class ModelTests : IDisposable
{
	public ModelTests()
	{
		EngineLoop.Reset();
	}

	public void Dispose()
	{
		EngineLoop.Reset();
	}

	// The warning template of CharacterGradeExtension, with its cap filled in.
	static string GradeWarning(int cap)
	{
		// The "\\n" in this literal is a backslash followed by n, not a line break, so the
		// expected text holds the two characters just as the template does.
		return string.Format("현재 등급의 일반 대전에서는 \\n{0}성 이하의 캐릭터만\\n사용하실 수 있습니다.\\n그래도 진행하시겠습니까?", cap);
	}

	[Theory]
	[InlineData(CharacterGrade.MALACHITE, League.IRON, 2)]
	[InlineData(CharacterGrade.TWO_STAR, League.IRON, 0)]
	[InlineData(CharacterGrade.MALACHITE, League.SILVER, 0)]
	[InlineData(CharacterGrade.MALACHITE_PLUS, League.BRONZE, 3)]
	[InlineData(CharacterGrade.AQUAMARINE, League.PLATINUM, 4)]
	[InlineData(CharacterGrade.LEGEND, League.DIAMOND, 0)]
	[InlineData(CharacterGrade.FIVE_STAR, League.MASTER3, 0)]
	public void GradeAboveTheLeagueCapWarns(CharacterGrade grade, League league, int cap)
	{
		// A cap of 0 in the data means no warning, so the expected value is the empty string. For
		// example, TWO_STAR in IRON gives "", while MALACHITE in IRON gives the template with 2
		// filled in.
		Assert.Equal(cap == 0 ? string.Empty : GradeWarning(cap), grade.IsSublatedToUpgrade(league));
	}

	[Theory]
	[InlineData(League.NONE, true, League.IRON, "Common_League_NONE")]
	[InlineData(League.DIAMOND, true, League.MASTER5, "Common_League_DIAMOND")]
	[InlineData(League.MASTER3, false, League.MASTER2, "Common_League_MASTER")]
	[InlineData(League.MASTER1, false, League.MASTER1, "Common_League_MASTER")]
	public void LeagueRules(League league, bool herbivore, League next, string icon)
	{
		Assert.Equal(herbivore, league.IsHerbivoreLeague());
		// A herbivore league is exactly one that RANK mode will not let in, so the test expects
		// IsEnterableLeague to be false when herbivore is true.
		Assert.Equal(herbivore, PlayModeExtension.IsEnterableLeague(PlayMode.RANK, league) == false);
		// NextLeague steps DIAMOND to MASTER5 and MASTER3 to MASTER2, while MASTER1, the top
		// league, returns itself.
		Assert.Equal(next, league.NextLeague());
		Assert.Equal(league == League.MASTER1, league.IsTopLeague());
		// MASTER3 and MASTER1 share the icon "Common_League_MASTER", so every master tier tested
		// gets one icon name.
		Assert.Equal(icon, league.GetIconName());
	}

	[Fact]
	public void LeagueDifficultiesAndBonusComeFromItsRankAndTable()
	{
		// BRONZE maps to two difficulties and MASTER4 to one, so the result is compared as an
		// ordered array.
		Assert.Equal(new[] { NormalModeDifficulty.Joiner, NormalModeDifficulty.Beginner }, League.BRONZE.GetDifficulty());
		Assert.Equal(new[] { NormalModeDifficulty.Master }, League.MASTER4.GetDifficulty());
		Assert.Equal(0, League.GOLD.RewardGoldPercent());
		Assert.Equal(15, League.MASTER4.RewardGoldPercent());
	}

	[Fact]
	public void SpecialtyDataIsLookedUpExceptForNone()
	{
		// NONE gives null rather than a record, so callers must check it before use.
		Assert.Null(Specialty.NONE.data());
		SpecialtyData cooking = Specialty.COOKING.data();
		Assert.Equal(Specialty.COOKING, cooking.specialty);
		Assert.Equal("요리", cooking.GetName());
		Assert.Equal("Ingame_Abil_Icon_Char_003", cooking.GetIconSprite());
	}

	[Theory]
	[InlineData(StatusEffectType.STIMULATION, true, "ItemSkillIcon_1")]
	[InlineData(StatusEffectType.Misfortune, false, "Ingame_Abil_Icon_Char_024")]
	[InlineData(StatusEffectType.LegShot, false, "StatusEffect_Icon_10")]
	public void StatusEffectBuffAndIcon(StatusEffectType type, bool buff, string icon)
	{
		Assert.Equal(buff, type.IsBuff());
		Assert.Equal(icon, type.GetIconSprite());
	}

	[Theory]
	[InlineData(NormalModeDifficulty.Joiner, 3, "{0}성을 넘는 캐릭터는\\n모두 {0}성으로 바뀌어 출전해요!", 2)]
	[InlineData(NormalModeDifficulty.Beginner, 5, "{0}성을 넘는 캐릭터는\\n모두 {0}성으로 바뀌어 출전해요!", 3)]
	[InlineData(NormalModeDifficulty.Beginner, 3, "", 0)]
	[InlineData(NormalModeDifficulty.Master, 5, "", 0)]
	public void EnteringAboveTheDifficultyCapWarns(NormalModeDifficulty difficulty, int grade, string template, int cap)
	{
		// When the template is empty, string.Format gives "" whatever the cap. Joiner with grade 3
		// expects the warning with cap 2, while Beginner with grade 3 expects no warning.
		Assert.Equal(string.Format(template, cap), difficulty.IsSublatedToEnter(grade));
	}

	[Theory]
	[InlineData(ProductType.GEM, "{0}개")]
	[InlineData(ProductType.BEARPOINT, "{0}점")]
	[InlineData(ProductType.NICKNAME, "{0}")]
	public void ProductCountTemplate(ProductType type, string template)
	{
		// GetCountType returns a format template for a count, and NICKNAME has no unit.
		Assert.Equal(template, type.GetCountType());
	}

	[Theory]
	[InlineData(PopupSubPosType.UP, 0f, 50f)]
	[InlineData(PopupSubPosType.NONE, 0f, 0f)]
	public void PopupPositionByType(PopupSubPosType type, float x, float y)
	{
		// UP moves the popup by 50 on y only, and NONE leaves it at the origin.
		Vector3 position = type.GetPostion();
		Assert.Equal(x, position.x);
		Assert.Equal(y, position.y);
	}

	[Theory]
	[InlineData("{0}(을)를 받았습니다.", "보석", "보석을 받았습니다.")]
	[InlineData("{0}(을)를 받았습니다.", "골드", "골드를 받았습니다.")]
	[InlineData("{0}_을 얻었습니다.", "3개", "3개를 얻었습니다.")]
	[InlineData("{0}_를 얻었습니다.", "1점", "1점을 얻었습니다.")]
	public void KoreanParticleFollowsTheWordBefore(string template, string word, string expected)
	{
		// ReplaceJosa picks the particle from the last syllable of the word. 보석 ends in a
		// consonant and gets 을, while 골드 and 3개 end in a vowel and get 를. The underscore form is
		// corrected too, so "1점_를" becomes 을.
		Assert.Equal(expected, Korean.ReplaceJosa(string.Format(template, word)));
	}

	[Fact]
	public void SkillTableIsReadThroughSkillDB()
	{
		// GetColorName wraps the name in a [RRGGBB]…[-] colour tag, and skill 101 uses a different
		// colour from skill 302.
		Assert.Equal("[FF8800]스킬 1-1[-]", GameDB.skill.GetColorName(101));
		Assert.Equal(SkillHolder.CHARACTER, GameDB.skill.GetHolder(202));
		// An unknown id such as 999 gives SkillHolder.NONE and an empty name instead of throwing.
		Assert.Equal(SkillHolder.NONE, GameDB.skill.GetHolder(999));
		Assert.Equal(string.Empty, GameDB.skill.GetName(999));
		// GetItemSkillName looks up the last constructor argument, 302, in the same skill table.
		Assert.Equal("[E0FFFF]스킬 3-2[-]", new EventEffectData(EventEffectType.SKILL, 3001, "a", 10, 302).GetItemSkillName());
	}

	[Fact]
	public void DiaryRecordNamesItsObject()
	{
		CharacterDairy diary = new CharacterDairy { researcherDairyType = RecordCollectType.HUNT, objectType = RecordTargetType.MONSTER, objectData = 3, factor = 2 };
		// The record text is built from the object, objectData 3, and the count, factor 2.
		Assert.Equal("동물 3 2마리 사냥", diary.GetRecordString());
	}

	[Fact]
	public void TextsFollowTheChosenLanguageAndGiveUnknownKeysBack()
	{
		// Korean is the language before any SetLanguage call, and there a key comes back as
		// itself.
		Assert.Equal("알림", LocalizationDB.Dynamic("알림"));
		Assert.Equal("3성", LocalizationDB.StringFormat("별등급", 3));
		// A key missing under a text path returns the path joined with "/" instead of null.
		Assert.Equal("Lobby_RUI/Recovery_PopUp/Missing", LocalizationControl.GetTextData(eTextPath_01.Lobby_RUI, eTextPath_02.Recovery_PopUp, "Missing"));
		Assert.Equal("부활", LocalizationControl.GetTextData(eTextPath_01.Lobby_RUI, eTextPath_02.Recovery_PopUp, "Title"));

		// The language set here stays in effect for the rest of this test, so the assertions below
		// depend on their order.
		LocalizationDB.SetLanguage(SupportLanguage.English);
		Assert.Equal(SupportLanguage.English, LocalizationDB.language);
		Assert.Equal("Notice", LocalizationDB.Dynamic("알림"));
		Assert.Equal("Revive", LocalizationControl.GetTextData(eTextPath_01.Lobby_RUI, eTextPath_02.Recovery_PopUp, "Title"));
		// Even in English, an unknown key is returned unchanged.
		Assert.Equal("없는 키", LocalizationDB.Dynamic("없는 키"));

		LocalizationDB.SetLanguage(SupportLanguage.Thai);
		// For Thai, this key comes back as the Korean text itself.
		Assert.Equal("알림", LocalizationDB.Dynamic("알림"));
	}

	[Theory]
	[InlineData(GoodsType.FURNITURE, "101", "FURNITURE_SOFA_01")]
	[InlineData(GoodsType.FURNITURE, "999", "FURNITURE_999")]
	[InlineData(GoodsType.BACKGROUND, "5", "BACKGROUND_5")]
	public void WebResourceKeyUsesTheFurnitureCatalogue(GoodsType type, string subType, string key)
	{
		// Subtype 101 is in the furniture catalogue and gets its catalogue name. Subtype 999 is
		// not, so the key falls back to the type name, "_", and the subtype.
		Assert.Equal(key, GameDB.webResource.GetResourceKey(type, subType));
	}

	[Fact]
	public void WebResourcesAreGroupedByKeyInListOrder()
	{
		// Find returns every entry with the goods' key, in the order of the list.
		List<WebResource> sofa = GameDB.webResource.Find(new Goods { goodsType = GoodsType.FURNITURE, subType = "101" });
		Assert.Equal(new[] { "sofa_01", "sofa_01_shadow" }, sofa.ConvertAll(x => x.img));
		// FindByResourceImg needs both the key and the image name to match, and it returns null
		// otherwise.
		Assert.Equal(2, GameDB.webResource.FindByResourceImg("BACKGROUND_5", "background_5").version);
		Assert.Null(GameDB.webResource.FindByResourceKey("BACKGROUND_6"));
		Assert.Null(GameDB.webResource.FindByResourceImg("BACKGROUND_5", "other"));
	}

	[Fact]
	public void AssetBundleInfoFailsWithoutSoundBundle()
	{
		List<string> errors = new List<string>();
		List<string> debug = new List<string>();
		// With only an L10n bundle, the missing Sound bundle reports "Err-Sound" once to the debug
		// callback and once to the error callback.
		ArchAssetBundleInitializer.SetAssetBundleInfo(new List<AssetBundle> { new AssetBundle { name = "L10n" } }, debug.Add, errors.Add);
		Assert.Equal(new[] { "Err-Sound" }, debug);
		Assert.Single(errors);
	}

	[Fact]
	public void AssetBundleInfoMarksSoundForTheVoiceLanguageAndL10nAsCommon()
	{
		// The voice language must be set before the call, because the Sound bundle takes its
		// language from it.
		LocalizationDB.SetVoiceLanguage(SupportLanguage.Japanese);
		AssetBundle sound = new AssetBundle { name = "Sound" };
		AssetBundle l10n = new AssetBundle { name = "L10n" };
		AssetBundle other = new AssetBundle { name = "Map" };
		List<string> errors = new List<string>();

		// The Sound bundle is last in the list, so the bundles are found by name, not by position.
		ArchAssetBundleInitializer.SetAssetBundleInfo(new List<AssetBundle> { other, l10n, sound }, msg => { }, errors.Add);

		Assert.Empty(errors);
		Assert.True(sound.isSound && sound.isLocalizedResource && sound.isCommon && sound.ignoreIndexing);
		Assert.Equal("Japanese", sound.language);
		Assert.True(l10n.isCommon && l10n.ignoreIndexing);
		// Only the Sound bundle is marked as sound, and a bundle with any other name, such as Map,
		// is not marked common.
		Assert.False(l10n.isSound || other.isCommon);
	}
}
