namespace Fenritor.Obtadex.Interfaces;

public enum enumLicenseError
{
  KEY_ERROR_LICENSENOTFOUND = 41, //license file not found
  DONGLE_ERROR_NOKEY = 91, // no key with this id
  DONGLE_ERROR_NOTVALID = 92, // not a valid key
  DONGLE_ERROR_CONTEXT = 101, // not a valid context
  DONGLE_ERROR_NO_ACCESS = 102, // no access
  DONGLE_ERROR_ACCESS = 103, // error accessing the key
  DONGLE_ERROR_DATA = 104, // error reading from the key
  DONGLE_ERROR_WRITE = 105, // error writing to the key
  DONGLE_ERROR_REMOTE = 106, // no connection to it (network)
  DONGLE_ERROR_VERSION_MISMATCH = 107, // version of the environment is not consistent with the key 
  DONGLE_ERROR_CLOCK_TURNED_BACK = 108, // checks for turned back date
  DONGLE_ERROR_NO_CONNECTION = 109, // connection to the network failed because of bad address or network down
  DONGLE_ERROR_VIRTUAL_ENVIRONMENT = 110,
  DONGLE_ERROR_SERVER_DOWN = 111, // network server is not active
  DONGLE_ERROR_HARDWARE_BINDING = 112,
  DONGLE_ERROR_OLD_DEMO = 113,
  DONGLE_ERROR_VIRTUAL_IMAGE_COPY = 114,
  DONGLE_ERROR_REMOTE_NSP = 115,
  DONGLE_ERROR_INVALID_GEOLOCATION = 116,
  DONGLE_ERROR_REGISTRY_ACCESS = 117,
  DONGLE_ERROR_KEY_UNK = 900
}
