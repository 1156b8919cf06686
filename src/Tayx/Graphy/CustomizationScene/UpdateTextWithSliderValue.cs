/*
 * Mirrors a slider's value into the Text component on the same GameObject, so the label updates
 * each time the slider changes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Tayx.Graphy.CustomizationScene
{
    [RequireComponent(typeof(Text))]
    public class UpdateTextWithSliderValue : MonoBehaviour
    {
        #region Editor Fields

        [SerializeField] private Slider m_slider;

        #endregion

        #region Private Fields

        private Text m_text;

        #endregion

        #region Methods

        private void Start()
        {
            // Fetched before subscribing so that UpdateText never runs while m_text is unset.
            m_text = GetComponent<Text>();

            m_slider.onValueChanged.AddListener(UpdateText);
        }

        private void UpdateText(float _value)
        {
            m_text.text = _value.ToString();
        }

        #endregion
    }
}
