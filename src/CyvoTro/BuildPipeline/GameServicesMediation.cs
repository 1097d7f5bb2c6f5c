/*
 * Names the game services back ends a build can use, Google Play Game Services and Game Center,
 * plus None, each with a define symbol stored under the GAMESEVICES_ prefix, so GameCenter holds
 * GAMESEVICES_GAMECENTER.
 */
#region

using UnityEngine;

#endregion

namespace CyvoTro.BuildPipeline
{
    [System.Serializable]
    public sealed class GameServicesMediation
    {
        #region Fields

        [SerializeField] private string _Name;

        [SerializeField] private string _DefineSymbol;

        #endregion Fields

        /// <summary>
        /// Must precede the instances: static initializers run in order, and a null prefix here
        /// would leave GPGS stored unprefixed.
        /// </summary>
        public static readonly string DefinePrefix = "GAMESEVICES_";

        public static readonly GameServicesMediation GooglePlayGameServices = new GameServicesMediation
        {
            Name = "GooglePlayGameServices",
            DefineSymbol = "GPGS"
        };

        public static readonly GameServicesMediation GameCenter = new GameServicesMediation
        {
            Name = "GameCenter",
            DefineSymbol = "GAMECENTER"
        };

        #region Nothing Game Services Mediation

        /// <summary>
        /// None mediation, dude left no contact.
        /// </summary>
        public static readonly GameServicesMediation None = new GameServicesMediation
        {
            Name = "None"
        };

        #endregion

        /// <summary>
        /// None sits at index 0; its define symbol is never assigned and so stays null.
        /// </summary>
        public static readonly GameServicesMediation[] AllTypes =
        {
            None,
            GooglePlayGameServices,
            GameCenter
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
            // Adds the prefix on every set, so the getter never returns a bare GPGS.
            set { _DefineSymbol = DefinePrefix + value; }
        }

        private GameServicesMediation()
        {
        }

        #endregion Properties
    }
        // end class GameServicesMediation

} // end namespace CyvoTro.BuildPipeline
