/*
 * Loads three cross-promotion entries by querying the rows with ids 1 to 3, downloading each image
 * and picking a store link for the running platform. LoadCrossPromotion runs as a coroutine and
 * must finish before ChooseAds picks a random image. ClickAds then opens the link at that same
 * index.
 */
using System.Collections;
using UnityEngine;

namespace BaseGame
{
	public class BaseOnlineCrossPromotion : MonoBehaviour
	{
		private Texture2D[] imgCrossPromotions;
		private string[] linkCrossPromotions;
		
		[HideInInspector]
		public int currentIndexAds;
		
		/* -- Start LoadCrossPromotion -- */
		private BaseOnlineDatabaseASP aspUserName = new BaseOnlineDatabaseASP();
		
		public IEnumerator LoadCrossPromotion()
		{
			int numberGame = 3;
			imgCrossPromotions = new Texture2D[numberGame];
			linkCrossPromotions = new string[numberGame];
			
			for(int i = 0; i < numberGame; i++)
			{
				yield return StartCoroutine(QueryCrossPromotion(i + 1));
				string[][] getArray = aspUserName.ToResultArray();
				
				string tmpUrl = string.Empty;
				// Column 1 of the first row holds the image URL; with no row, the image load still
				// runs before the entry is skipped.
				if (getArray.Length > 0) {
					tmpUrl = getArray[0][1];
				}
				
				yield return StartCoroutine(BaseGameData.objData.www.wwwImage.LoadPictureWeb(tmpUrl));
				imgCrossPromotions[i] = BaseGameData.objData.www.wwwImage.loadedTexture;
				
				if (getArray.Length == 0) {
					continue;
				}
							
				// Setup Link
				if (BaseGameData.store == "appota") {
				    if (Application.platform == RuntimePlatform.Android) {
						linkCrossPromotions[i] = getArray[0][4];
				    } else if (Application.platform == RuntimePlatform.IPhonePlayer) {
				        linkCrossPromotions[i] = getArray[0][5];
				    }
				}else
				if (Application.platform == RuntimePlatform.Android) {
					linkCrossPromotions[i] = getArray[0][2];
			    } else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			        linkCrossPromotions[i] = getArray[0][3];
			    }
			}
		}
		
		public Texture2D ChooseAds()
		{
			// The int overload excludes the upper bound, so the index is 0 to 2.
			currentIndexAds = Random.Range(0, imgCrossPromotions.Length);
			return imgCrossPromotions[currentIndexAds];
		}
		
		public void ClickAds()
		{
			Application.OpenURL(linkCrossPromotions[currentIndexAds]);
		}
		
		/* Query Cross Promotion */
		private IEnumerator QueryCrossPromotion(int getIndex)
		{
			yield return StartCoroutine(aspUserName.Post(1, "SELECT * FROM crosspromotion WHERE id=" + getIndex));
		}
		
		/* - End LoadCrossPromotion - */
	}
}
