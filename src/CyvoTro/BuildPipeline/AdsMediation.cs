/*
 * Defines a fixed set of ad mediation options, each a name plus a compiler define symbol, built
 * once as static instances and gathered in AllTypes for listing or picking. The DefineSymbol
 * setter stores the given text with the ADS_ prefix, so AdMofi reads back as ADS_ADMOFI.
 */
#region

using UnityEngine;

#endregion

namespace CyvoTro.BuildPipeline
{
    [System.Serializable]
    public sealed class AdsMediation
    {
        #region Fields

        [SerializeField] private string _Name;

        [SerializeField] private string _DefineSymbol;

        #endregion Fields

        /// <summary>
        /// Must stay above the instances below: static initializers run top to bottom, and with
        /// this still null AdMofi would store just ADMOFI.
        /// </summary>
        public static readonly string DefinePrefix = "ADS_";

        public static readonly AdsMediation AdMofi = new AdsMediation
        {
            Name = "AdMofi",
            DefineSymbol = "ADMOFI"
        };

        public static readonly AdsMediation HeyZap = new AdsMediation
        {
            Name = "HeyZap",
            DefineSymbol = "HEYZAP"
        };

        public static readonly AdsMediation Admarvel = new AdsMediation
        {
            Name = "Admarvel",
            DefineSymbol = "ADMARVEL"
        };




        #region Nothing Ads Mediation

        /// <summary>
        /// None mediation. We don't like ads and therefore don't have ANY ads.
        /// </summary>
        public static readonly AdsMediation None = new AdsMediation
        {
            Name = "None"
        };

        #endregion

        /// <summary>
        /// None sits at index 0; it must follow every instance it lists, or those slots would hold
        /// null.
        /// </summary>
        public static readonly AdsMediation[] AllTypes =
        {
            None,
            AdMofi,
            HeyZap,
            Admarvel
        };

        #region Properties

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string DefineSymbol
        {
            get { return _DefineSymbol; }
            // Prepends on every set, so writing back a value read from the getter doubles it:
            // ADS_ADS_ADMOFI.
            set { _DefineSymbol = DefinePrefix + value; }
        }

        private AdsMediation()
        {
        }

        #endregion Properties
    } // end class AdsMediation
} // end namespace CyvoTro.BuildPipeline
