/*
 * Draws a single status line at the top right of the screen with the player's health, the kill
 * count and the ship count from EnemyManager, reading all three again on every OnGUI call.
 */
using UnityEngine;

namespace GamePirate
{
    public class PlayerHeardGUI : MonoBehaviour
    {

        public Health mHealth;

        public GameObject Player;

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }
        void OnGUI() //show massage
        {

            int width = Screen.width;
            int height = Screen.height;

            GUIStyle style = new GUIStyle();
            // The label area spans the full screen width and 2% of the screen height; on a
            // 1080-pixel screen that is 21 pixels.
            Rect rect = new Rect(0, 0, width, height * 2 / 100);
            style.alignment = TextAnchor.UpperRight;
            style.fontSize = height * 2 / 100;
            style.fontSize = 24;
            style.normal.textColor = new Color(0f, 0.0f, 0.50f, 1.0f);

            string text = " Health " + mHealth.currentHealth.ToString();
            string text02 = "/ Kill " + EnemyManager.instance.ShipKiller.ToString();
            string text03 = "/ CountShip " + EnemyManager.instance.countShip.ToString();

            GUI.Label(rect, text + text02 + text03, style);
        }

    }

}
