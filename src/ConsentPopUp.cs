/*
 * Shows a consent pop-up whose Yes and No buttons record the player's choice on the shared
 * AdsController, when one exists, and then hide the pop-up. The privacy button asks that
 * controller to show its policy.
 */
using SupportService.Advertisement;
using UnityEngine;
using UnityEngine.UI;

public class ConsentPopUp : MonoBehaviour
{
    [SerializeField] private Button Yes;
    [SerializeField] private Button No;
    [SerializeField] private Button privacy;
    void Start()
    {
        // Each lambda passes a fixed string that onButtonClicked matches in its switch.
        Yes.onClick.AddListener(() => onButtonClicked("Yes"));
        No.onClick.AddListener(() => onButtonClicked("No"));
        privacy.onClick.AddListener(onPrivacyButtonClicked);
    }

    private void onButtonClicked(string val)
    {
        switch (val)
        {
            case "Yes":
                if (AdsController.Instance)
                {                    
                    AdsController.Instance.SetConsent(true);
                }
                break;
            case "No":
                if (AdsController.Instance)
                {
                    AdsController.Instance.SetConsent(false);
                }
                break;
        }

        // This runs for either answer, even without an AdsController, so the pop-up closes whether
        // or not consent was recorded.
        this.gameObject.SetActive(false);
    }
    private void onPrivacyButtonClicked()
    {
        // The pop-up stays open, so the player can still answer after viewing the policy.
        AdsController.Instance.ShowPrivacyPolicy();
    }
}
