/*
 * Describes the in-app purchase mediators a build can include, UniBill and NineGame, plus None for
 * no purchases, each as a static instance whose define symbol is stored with the IAP_ prefix, such
 * as IAP_UNIBILL.
 */
#region

using UnityEngine;

#endregion

namespace CyvoTro.BuildPipeline
{
    [System.Serializable]
    public sealed class PaymentMediation
    {
        #region Fields

        [SerializeField] private string _Name;

        [SerializeField] private string _DefineSymbol;

        #endregion Fields

        /// <summary>
        /// Declared before the instances since their initializers call the DefineSymbol setter,
        /// which reads this field.
        /// </summary>
        public static readonly string DefinePrefix = "IAP_";

        public static readonly PaymentMediation UniBill = new PaymentMediation
        {
            Name = "UniBill",
            DefineSymbol = "UNIBILL"
        };

        public static readonly PaymentMediation NineGame = new PaymentMediation
        {
            Name = "NineGame",
            DefineSymbol = "NINEGAME"
        };



        #region Nothing Payment Mediation

        /// <summary>
        /// None mediation, dude left no contact.. Joking aside, there's no IAP mediator
        /// </summary>
        public static readonly PaymentMediation None = new PaymentMediation
        {
            Name = "None"
        };

        #endregion

        /// <summary>
        /// None is index 0 and, never given a symbol, keeps DefineSymbol null.
        /// </summary>
        public static readonly PaymentMediation[] AllTypes =
        {
            None,
            UniBill,
            NineGame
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
            // Setting IAP_UNIBILL again through this setter would store IAP_IAP_UNIBILL.
            set { _DefineSymbol = DefinePrefix + value; }
        }

        private PaymentMediation()
        {
        }

        #endregion Properties
    } // end class PaymentMediation
} // end namespace CyvoTro.BuildPipeline
