/*
 * Restores a saved sensitivity into a slider, and each time the slider moves, copies its value to
 * both mouse axes of the camera's TPCamera and saves it; two public methods show and hide a
 * settings panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class SensitivityHandler : MonoBehaviour
{
    public Slider SenSlider;
    public GameObject myCamera;

    public GameObject SettingPanel;

    // Start is called before the first frame update
    void Start()
    {   
        // Falls back to 3 when nothing is saved, and runs before the listener is attached, so it
        // does not call SliderValueChanged.
        SenSlider.value = PlayerPrefs.GetInt("SenValue", 3);
        SenSlider.onValueChanged.AddListener((v) => {
            SliderValueChanged();
         });
    }

    // Update is called once per frame
    void Update()
    {
     
    }

    void SliderValueChanged(){
            myCamera.GetComponent<TPCamera>().xMouseSensitivity = SenSlider.value;
            myCamera.GetComponent<TPCamera>().yMouseSensitivity = SenSlider.value;
            // The cast truncates, so 3.7 is saved as 3.
            PlayerPrefs.SetInt("SenValue",(int) SenSlider.value);
    }

    public void SettingButton(){
        SettingPanel.SetActive(true);
    }

    public void SettingClose(){
        SettingPanel.SetActive(false);
    }
}
