/*
 * Notification permission states with fixed numeric codes 0 to 2.
 */
using System.Runtime.CompilerServices;

public enum OSNotificationPermission {
   NotDetermined = 0,
   Denied = 1,
   Authorized = 2
}
