/*
 * Pooled UI object that shows a colored text label, finding its TextMeshProUGUI child on first use
 * and reusing that reference for each SetText call.
 */
using System.Diagnostics.CodeAnalysis;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[SuppressMessage("ReSharper", "UnusedMember.Global")]
public class PaymentAnimationPooledObject : PooledObject
{
    TextMeshProUGUI text;
    public TextMeshProUGUI Text
    {
        get
        {
            // Unity's bool test on a component also counts a destroyed one as missing, so the
            // child lookup runs again then.
            if (!text)
            {
                text = GetComponentInChildren<TextMeshProUGUI>();
            }

            return text;
        }
        private set { text = value; }
    }

    public void SetText(string content, Color color)
    {
        Text.text = content;
        Text.color = color;
    }
        
    public override void ResetObject()
    {
        base.ResetObject();               
    }
}
