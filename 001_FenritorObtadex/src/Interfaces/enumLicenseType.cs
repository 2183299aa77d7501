/*
 * Kinds of license key the product can use, numbered explicitly from 0 for unknown up to 11.
 */
namespace Fenritor.Obtadex.Interfaces;

public enum enumLicenseType
{
    KeyUnknown = 0,
    KeyLess = 1,
    KeyFile = 2,
    KeyHasp = 3,
    KeyNet = 4,
    KeySWKey = 5,
    KeyUMSS = 6,
    KeyTCSrv = 7,
    KeyInternal = 8,
    KeySDX = 9,
    KeySD = 10,
    KeyWeb = 11
}
