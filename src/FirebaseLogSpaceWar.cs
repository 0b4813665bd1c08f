/*
 * Logs a Firebase click_button event with the button name as its parameter.
 */
using Firebase.Analytics;

public static class FirebaseLogSpaceWar
{
    public static void LogClickButton(string button)
    {
        FirebaseAnalytics.LogEvent("click_button", new Parameter("button", button));
    }
}
