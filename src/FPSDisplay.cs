/*
 * Smooths frame time into a frames-per-second figure and every tenth frame writes it, or a running
 * average, to a Text component that Start fetches from the assigned object.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class FPSDisplay : MonoBehaviour
{
	float deltaTime = 0.0f;
 
    public GameObject fpsPlaceholder;
    string _fps;
    Text fpsTextField;


    float fps;
    bool needAverage = false;
    long averageFpsCounter;
    double averageFPS;

    void Start()
    {
        fpsTextField = fpsPlaceholder.GetComponent<Text>();
    }
 
    void Update()
    {
		// Each frame moves the estimate 10% toward the latest unscaled frame time; for example,
		// 0.02 with a 0.01 frame becomes 0.019.
		deltaTime += (Time.unscaledDeltaTime - deltaTime) * 0.1f;
        fps = 1.0f / deltaTime;
        averageFpsCounter ++;
        if (needAverage && deltaTime != 0)
            averageFPS += fps;
        
        this.UpdateValue();
    }

    void UpdateValue()
    {
        // Refreshes the text only on every tenth frame.
        if (averageFpsCounter % 10 == 0)
        {
            if (needAverage)
                _fps = string.Format("{0:0.0} fps", averageFPS / averageFpsCounter);
            else
                _fps = string.Format("{0:0.0} fps", fps);

            fpsTextField.text = _fps;
        }
    }
}
