/*
 * License key states, from unknown and failed through trial, active, expired, abort and expired
 * trial, numbered explicitly from 0 to 6.
 */
namespace Fenritor.Obtadex.Interfaces;

public enum enumLicenseStatus
{
    KeyStatusUnknown = 0,
    KeyStatusFailed = 1,
    KeyStatusTrial = 2,
    KeyStatusActive = 3,
    KeyStatusExpired = 4,
    KeyStatusAbort = 5,
    KeyStatusExpiredTrial = 6
}
