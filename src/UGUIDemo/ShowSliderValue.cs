/*
 * Writes a float into the sibling Text as a rounded percentage.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UGUIDemo
{
    /// <summary>
    /// Makes Unity add a Text when this component is added.
    /// </summary>
    [RequireComponent(typeof(Text))]
    public class ShowSliderValue : MonoBehaviour
    {
        public void UpdateLabel(float value)
        {
            Text text = GetComponent<Text>();

            if (text != null)
            {
                // Example: 0.456 gives 45.6, which rounds to 46 and shows "46%".
                text.text = Mathf.RoundToInt(value * 100f) + "%";
            }
        }
    }
}
