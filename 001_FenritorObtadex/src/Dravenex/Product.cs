using System.Runtime.CompilerServices;

namespace Dravenex
{
    /// <summary>Product configuration file.</summary>
    internal class Product
    {
        /// <summary>Version of the asssembly.</summary>
        public const string AssemblyVersion = "24.0.0.0";

        /// <summary>Version of the assembly file.</summary>
        public const string AssemblyFileVersion = "24.0.0.0";

        /// <summary>Company of the assembly.</summary>
        public const string AssemblyCompany = "Dravenex International";

        /// <summary>Version of the product.</summary>
        public const string ProductVersion = "2024.00.00";

        /// <summary>Version of the related QUANEREL software.</summary>
        public const int QuaneRelVersion = 2400;

        /// <summary>Copyright of the product.</summary>
        public const string Copyright = "© 2024 DRAVENEX Corporation SAS";
    }
}
