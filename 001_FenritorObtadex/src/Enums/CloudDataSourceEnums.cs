using System.Linq;

namespace Fenritor.Obtadex.Enums
{
    public enum CloudPluginDriveId
    {
        GoogleDrive = 0, //must match with packager sample
        OneDrive = 1 //must match with packager sample
    }

    public enum LicenseOperationResult
    {
        // Summary:
        //     All OpenManually results should result in a license being successfully
        //     checked out.
        LicenseResult_Success = 0,
        //
        // Summary:
        //     Indicates that an operation failed.
        LicenseResult_Failure = 1,
        //
        // Summary:
        //     Indicates that a function has not yet been implemented.
        LicenseResult_NotImplemented = 2,
        //
        // Summary:
        //     Communication with the License Server failed.
        LicenseResult_CommunicationFailed = 3,
        //
        // Summary:
        //     Only returned from HeartBeat() response. No valid license was found.
        LicenseResult_NoValidLicense = 4,
        //
        // Summary:
        //     Only returned from OpenManually if the platform depletion feature is
        //     turned on and the number of licenses installed is less than the number
        //     set in the platform depletion feature.
        LicenseResult_LicenseResourceDepleted = 5,
        //
        // Summary:
        //     Only returned from OpenManually if the too many license checks failure
        //     feature is turned on and the number of checkouts across all kernels is
        //     greater than 5 times the number of licenses purchased, or the number
        //     of checkouts from IP address is greater than 5 times the number of licenses
        //     purchased, or the number of checkouts from the kernel is greater than
        //     the number of licenses purchased.
        LicenseResult_TooManyLicenseCheckIns = 6,
        //
        // Summary:
        //     Only returned from OpenManually if the too many license checks failure
        //     feature is turned on and there are too many checkouts from the same port.
        LicenseResult_TooManyLicenseCheckInsChangePort = 106
    }

    public enum enumBuiltInDocumentProperty
    {
        lppxPropertyManager = 1,
        lppxPropertyCompany = 2,
        lppxPropertyCategory = 3,
        lppxPropertyTitle = 4,
        lppxPropertySubject = 5,
        lppxPropertyAuthor = 6,
        lppxPropertyKeywords = 7,
        lppxPropertyComments = 8,
        lppxPropertyThumbnail = 9
    }

    public enum enumPrintableEx
    {
        Never = 0,
        Always = 1,
        Conditional = 2
    }
}
