/*
 * Serves as the scene entry for the dragon fight paired with the find-number board. Start
 * initialises both data layers, publishes the find-number gameplay statically, starts the fight,
 * then begins the online or offline variant. Update advances the board every frame, and the fight
 * only once modeGame becomes 2 at the end of Start.
 */
using UnityEngine;

namespace Dragonfight
{
    public class FindNumberDragonFightGamePlay : MonoBehaviour
    {
        public GameObject objData;
        public GameObject gameObjectBaseData;

        public DragonfightFindNumber.FindNumberDragonFightGamePlayFindNumber gamePlayFindNumber;

        public DragonFightGamePlay dragonFightGamePlay;
        public DragonFightGamePlayOnline dragonFightGamePlayOnline;

        public DragonfightFindNumber.FindNumberDragonFightGamePlayOnline gamePlayOnline;

        public int modeGame = 1;

        void Start()
        {
            this.modeGame = 1;

            BaseGame.BaseCameraResolution.StartGame();

            // The fight's data is initialised first. Both calls pass the same base data, and
            // DragonFightGameData ignores repeats through isInitGame.
            DragonFightGameData.InitGame("PriroRenFindNumber", gameObjectBaseData, objData);
            DragonfightFindNumber.FindNumberDragonFightGameData.InitGame("PriroRenFindNumber", gameObjectBaseData, gamePlayFindNumber.objFindNumberData);
            // SetupGameObject links the main character to this gameplay only if this field is set
            // by the time it runs.
            DragonfightFindNumber.FindNumberDragonFightGameData.gamePlay = gamePlayFindNumber;

            this.dragonFightGamePlay.StartGame();
            
            // Overrides the 3.5 default after the common start and before the mode-specific start.
            DragonFightGameData.gameDesign.length = 5.5f;
            if (BaseGameData.isPlayingOnline)
            {
                this.dragonFightGamePlayOnline.StartGame();
                this.gamePlayOnline.StartGame(36);
            }
            else
            {
                this.dragonFightGamePlay.StartGameOffline();
                this.gamePlayFindNumber.StartGame(36, 1);
            }
            this.modeGame = 2;
        }

        void Update()
        {
            this.gamePlayFindNumber.UpdateGame();
            if (this.modeGame == 2)
            {
                if (BaseGameData.isPlayingOnline)
                {
                    this.dragonFightGamePlayOnline.UpdateGameOnline();
                }
                else
                {
                    this.dragonFightGamePlay.UpdateGame();
                }
            }
        }
    }
}
