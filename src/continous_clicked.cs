/*
 * Extends the UI Button so that every frame it stays held calls shoot_pressed on the player's
 * FPSInputController. This gives continuous fire instead of one shot per click.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;

public class continous_clicked : Button {
    public FPSInputController input_controller_script;
    void Start() {
        // Without a Player-tagged object the controller stays unset, and each press only logs a
        // message.
        if (GameObject.FindGameObjectWithTag("Player") != null) {
            input_controller_script = GameObject.FindGameObjectWithTag("Player").GetComponent<FPSInputController>();
        } else {
            Debug.Log("Player object is not found");
        }
    }

    void Update() {
        // IsPressed is polled every frame, so the shot rate follows the frame rate.
        if (IsPressed()) {
            on_press();
        }
    }

    public void on_press() {
        if (input_controller_script != null) {
            input_controller_script.shoot_pressed();
        } else {
            Debug.Log("FPSInputController.cs is not found on player");
        }
    }
}
