/*
 * Lists the build variants a project can target, each with a name, a short description of its ads
 * and in-app purchase mix, and a define symbol, as static instances collected in AllTypes. The
 * DefineSymbol setter adds the TYPE_ prefix, so Premium stores TYPE_PREMIUM. The private
 * constructor leaves these instances as the only ones code can create with new. None never gets a
 * define symbol, so its DefineSymbol stays null.
 */
#region

using UnityEngine;

#endregion

namespace CyvoTro.BuildPipeline
{
    [System.Serializable]
    public sealed class BuildType
    {
        #region Fields

        [SerializeField] private string _Name;

        [SerializeField] private string _Description;

        [SerializeField] private string _DefineSymbol;

        #endregion Fields

        /// <summary>
        /// Declared before the instances because static initializers run top to bottom; moved below
        /// them, each symbol would be stored without its prefix.
        /// </summary>
        public static readonly string DefinePrefix = "TYPE_";

        public static readonly BuildType Free = new BuildType
        {
            Name = "Free",
            Description = "ADS & NO IAP ",
            DefineSymbol = "FREE"
        };

        public static readonly BuildType Fremium = new BuildType
        {
            Name = "Fremium",
            Description = "ADS & IAP",
            DefineSymbol = "FREMIUM"
        };

        public static readonly BuildType Paid = new BuildType
        {
            Name = "Paid",
            Description = "NO ADS & NO IAP",
            DefineSymbol = "PAID"
        };

        public static readonly BuildType Premium = new BuildType
        {
            Name = "Premium",
            Description = "IAP & NO ADS",
            DefineSymbol = "PREMIUM"
        };

        public static readonly BuildType Trial = new BuildType
        {
            Name = "Trial",
            Description = "With limited content only",
            DefineSymbol = "TRIAL"
        };

        public static readonly BuildType TrialWithFull = new BuildType
        {
            Name = "Trial with Full",
            Description = "Convertible to full with in-app purchases",
            DefineSymbol = "TRIALWITHFULL"
        };

        #region Nothing Build Types

        /// <summary>
        /// None type. Make your own build type, or, uh.. freebee?
        /// </summary>
        public static readonly BuildType None = new BuildType
        {
            Name = "None",
            Description = "Freebee, you are the boss!"
        };

        #endregion

        /// <summary>
        /// Seven entries with None last at index 6, unlike the mediation lists that start with
        /// None; it must follow every instance it lists or those slots would hold null.
        /// </summary>
        public static readonly BuildType[] AllTypes =
        {
            Free,
            Fremium,
            Paid,
            Premium,
            Trial,
            TrialWithFull,
            None
        };

        #region Properties

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public string DefineSymbol
        {
            get { return _DefineSymbol; }
            // Concatenates each time, so assigning a value read back from the getter gives
            // TYPE_TYPE_PREMIUM.
            set { _DefineSymbol = DefinePrefix + value; }
        }

        private BuildType()
        {
        }

        #endregion Properties
    } // end class BuildType
} // end namespace CyvoTro.BuildPipeline
