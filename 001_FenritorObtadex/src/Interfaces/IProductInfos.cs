/*
 * Read-only product licence facts: type, status, ID, category, OEM, version, reference, locale,
 * device and user limits, days left and serial number, plus checks for active tools and
 * restriction flags.
 */
using System;
using Fenritor.Obtadex.Enums;

namespace Fenritor.Obtadex.Interfaces
{
    public interface IProductInfos
    {
        enumLicenseType LicenseType { get; }
        enumLicenseStatus LicenseStatus { get; }
        string LicenseID { get; }
        enumTypeCategories Category { get; }
        int OEM { get; }
        int Version { get; }
        int Reference { get; }
        enumLocale Locale { get; }
        int MaxDevices { get; }
        int MaxUsers { get; }
        int DaysLeft { get; }
        string GetSerialNumber { get; }
        bool IsActiveTool(int nToolID);
        bool HasRestriction(enumFlagsProducts nFlag);
        bool HasUserRestriction(enumFlagsProducts nFlag);
        int GetExtention();
        /// <summary>
        /// Each Custom method takes a pair of int passwords; CustomReadData returns four ints
        /// through ref parameters, and CustomWriteData takes four.
        /// </summary>
        bool CustomSetPassWord(int pass1, int pass2, int newPass1, int newPass2);
        bool CustomReadData(int pass1, int pass2, ref int pd1, ref int pd2, ref int pd3, ref int pd4);
        bool CustomWriteData(int pass1, int pass2, int d1, int d2, int d3, int d4);
    }
}
