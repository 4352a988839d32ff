/*
 * Prepares the shared sound and localization asset bundles in a downloaded bundle list. It finds
 * the bundle named "Sound" and flags it as a common, unindexed, localized sound resource in the
 * current voice language. If an "L10n" bundle exists, it is flagged as common and unindexed. A
 * null list or a missing "Sound" bundle is reported to both callbacks and stops setup.
 */
using System;
using System.Collections.Generic;
using BlackSurvival.Model;

public class ArchAssetBundleInitializer
{
    public static void SetAssetBundleInfo(List<AssetBundle> latestAssetBundles,
    Action<string> showDebugMsg, Action<string> err)
    {
        if (latestAssetBundles == null)
        {
            showDebugMsg("Err-AssetNull-Voice");
            err(LocalizationDB.Dynamic("다운로드 가능한 음성팩 정보 요청 실패"));
            return;
        }
        // Matching is exact and case-sensitive, and only the first match is changed; when it is
        // missing, the L10n bundle is left untouched.
        var baseSound = latestAssetBundles.Find(bundle => bundle.name.Equals("Sound"));
        if (baseSound == null)
        {
            showDebugMsg("Err-Sound");
            err(LocalizationDB.Dynamic("다운로드 가능한 음성팩 정보 요청 실패"));
            return;
        }
            
        ArchLogger.DebugHighlight("[GameInitializeEntry_InitApp] LocalizationDB.voiceLanguage = " + LocalizationDB.voiceLanguage);
        baseSound.ignoreIndexing = true;
        baseSound.isLocalizedResource = true;
        baseSound.isSound = true;
        baseSound.language = LocalizationDB.voiceLanguage.ToString();
        baseSound.isCommon = true;
        var l10nAssetBundle = latestAssetBundles.Find(bundle => bundle.name.Equals("L10n"));
        showDebugMsg("L10N-Sound");
        if (l10nAssetBundle != null)
        {
            l10nAssetBundle.ignoreIndexing = true;
            l10nAssetBundle.isCommon = true;
        }
    }
}
