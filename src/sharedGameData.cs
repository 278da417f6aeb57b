using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// State that outlives a scene: the score handed from the solo game to its menu, the music flag,
/// the solo skin and accessory, the ad counter and the sprite sheets loaded once by the versus menu.
/// </summary>
public static class sharedGameData
{
    public static int cScore;
    public static bool fMute;
    public static int iS, iA;
    public static bool fSkinAvailable, fAcceAvailable;
    public static int cntAds;

    public static Dictionary<string, Sprite> dictSprites = new Dictionary<string, Sprite>();
    public static Dictionary<string, Sprite> dictSpritesL = new Dictionary<string, Sprite>();
    public static Dictionary<string, Sprite> dictSpritesAc = new Dictionary<string, Sprite>();
    public static Dictionary<string, Sprite> dictSpritesAcL = new Dictionary<string, Sprite>();
    public static Dictionary<string, Sprite> dictSpritesBricks = new Dictionary<string, Sprite>();
}
