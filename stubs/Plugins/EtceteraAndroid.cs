// Stand-in for the Prime31 Etcetera Android plug-in (native alert and review dialogs): the
// dialog's text is put on the device's screen.
using System;
using UnityEngine;

public static class EtceteraAndroid
{
    public static void showAlert(string title, string message, string positiveButton)
    {
        Engine.Show("Alert: " + title + " - " + message + " [" + positiveButton + "]");
    }

    public static void askForReviewNow(string title, string message, bool isAmazonAppStore)
    {
        string store = isAmazonAppStore ? "Amazon Appstore" : "Google Play";
        Engine.Show("Review: " + title + " - " + message + " [Rate on " + store + "] [Later]");
    }
}
