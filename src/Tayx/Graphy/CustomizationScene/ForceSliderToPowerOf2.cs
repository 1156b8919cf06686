/*
 * Snaps a UI slider to the nearest entry of a fixed table of powers of two, from 128 to 8192, each
 * time its value changes, by rewriting the value from a listener added in Start.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Tayx.Graphy.CustomizationScene
{
    public class ForceSliderToPowerOf2 : MonoBehaviour
    {
        #region Editor Fields

        [SerializeField] private Slider m_slider;

        #endregion

        #region Private Fields

        private int[] m_powerOf2 = new int[] {128, 256, 512, 1024, 2048, 4096, 8192};

        #endregion

        #region Methods

        private void Start()
        {
            m_slider.onValueChanged.AddListener(UpdateValue);
        }

        private void UpdateValue(float _value)
        {
            int index = 0;
            // Starts large enough that any value within the slider's likely range beats it on the
            // first comparison.
            int minDifference = 100000;

            for (int i = 0; i < m_powerOf2.Length; i++)
            {
                var difference = Mathf.Abs((int) _value - m_powerOf2[i]);
                // Strict less-than keeps the lower entry on a tie: 384 is 128 from both 256 and
                // 512, so it snaps to 256.
                if (difference < minDifference)
                {
                    minDifference = difference;
                    index = i;
                }
            }

            m_slider.value = m_powerOf2[index];
        }

        #endregion
    }
}
