/*
 * Returns the localized text at getIndex in BirdGameData.languages: English or Vietnamese by the
 * current setting, and an empty string for any other language.
 */
namespace BirdRace
{
/*** Omni GamePlay ***/
using BaseGame;
using UnityEngine;

public class BirdLanguage
{
    public string GetText(int getIndex)
    {
        if(BaseGameData.language == (int)Language.English)
        {
            return BirdGameData.languages[getIndex].english;
        }
        else if(BaseGameData.language == (int)Language.VietNam)
        {
            return BirdGameData.languages[getIndex].vietnamese;
        }
        return string.Empty;
    }
}
}
