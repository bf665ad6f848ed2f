/*
 * Sets the static dev_release flag, which can_enable reads. The flag is set once the current UTC
 * date reaches the expected day, month and year and at least three levels are unlocked. Once
 * granted, the dev_rel preference stores it, so later launches skip the date check.
 */
using UnityEngine;
using System;

public class read_date : MonoBehaviour {
    public GUIStyle text_style;

    int date, month, year;  //ACCESSING TODAYS DATE
    public int expected_date = 28, expected_month = 5, expected_year = 2016;
    public static bool dev_release = false;



    void Awake() {
        if (!PlayerPrefs.HasKey("dev_rel")) {
            PlayerPrefs.SetInt("dev_rel", 0);
        }

        if (PlayerPrefs.GetInt("dev_rel") == 0) {
            // The day, month and year of the UTC date are formatted and parsed into plain integers
            // for the comparison.
            date = int.Parse(DateTime.UtcNow.ToString("dd"));
            month = int.Parse(DateTime.UtcNow.ToString("MM"));
            year = int.Parse(DateTime.UtcNow.ToString("yyyy"));

            compare_to_release();
        } else {
            dev_release = true;
        }
    }//Awake

    public void compare_to_release() {
        bool temp_b = false;
        // Any later year passes. In the same or a later year, a later month passes. Otherwise day,
        // month and year must each reach their expected values, so the expected day itself passes.
        if (year > expected_year) {
            temp_b = true;
        } else if (month > expected_month && year >= expected_year) {
            temp_b = true;
        } else if (date >= expected_date && month >= expected_month && year >= expected_year) {
            temp_b = true;
        }

        // A date that has passed is not enough on its own; fewer than three unlocked levels leave
        // the flag false and store nothing.
        if (temp_b && PlayerPrefs.GetInt("levels_unlocked") >= 3) {
            dev_release = true;
            PlayerPrefs.SetInt("dev_rel", 1);
        } else {
            dev_release = false;
        }
    }//compare_to_release
}//read_date
