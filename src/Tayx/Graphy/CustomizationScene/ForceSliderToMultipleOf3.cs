/*
 * Snaps a UI slider's value to a multiple of 3 each time it changes, by subscribing in Start and
 * rewriting the value from the listener.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Tayx.Graphy.CustomizationScene
{
    public class ForceSliderToMultipleOf3 : MonoBehaviour
    {
        #region Editor Fields

        [SerializeField] private Slider m_slider;

        #endregion

        #region Methods

        private void Start()
        {
            m_slider.onValueChanged.AddListener(UpdateValue);
        }

        private void UpdateValue(float _value)
        {
            if (( (int) _value ) % 3 != 0 && ( (int) _value ) < 300)
            {
                // For example, 7 gives 7 % 3 = 1 and a boost of 2, so 9; values at or above 300
                // are only truncated to int.
                int _boost = 3 - (int) _value % 3;
                _value += _boost;
            }

            m_slider.value = (int) _value;
        }

        #endregion
    }
}
