/*
 * When a Player-tagged collider enters, adds value to its health capped at startingHealth, or
 * shows a full-health message, then raises the PlayerHealthHandler image fill by a quarter and
 * removes the item in either case.
 */
using UnityEngine;
using Invector;
using UnityEngine.UI;
using Invector.CharacterController;

/// <summary>
/// Onlt to show you how work add health
/// </summary>
public class vHealthItem : MonoBehaviour
{
    [Tooltip("How much health will be recovery")]
    public float value = 0;

    void OnTriggerEnter(Collider other) {       
        //if enter with Player
        if (other.gameObject.tag.Equals("Player") )
        {
            var health = other.GetComponent<ThirdPersonController>();

            var newHealth = health.currentHealth + value;

            if (health.currentHealth < health.startingHealth)
            {
                // For example, with currentHealth 80, value 30 and startingHealth 100, newHealth
                // 110 clamps to 100.
                health.currentHealth = Mathf.Clamp(newHealth, 0, health.startingHealth);
                Destroy(gameObject);
            }                      

            else
            {
                other.SendMessage("ShowText", "Health is Full", SendMessageOptions.DontRequireReceiver);
            }

            Image healthBar = FindObjectOfType<PlayerHealthHandler>().GetComponent<Image>();
            healthBar.fillAmount += 0.25f;

            Destroy(this.gameObject);
        }
    }
}
