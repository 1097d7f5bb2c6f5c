/*
 * Defines named distribution-store instances, each with a display name and a scripting define
 * symbol, which BuildPlatform groups per platform. The DefineSymbol setter prepends DefinePrefix,
 * so the initializer value "APPSTORE" is stored and read back as "STORE_APPSTORE". Both backing
 * fields are serialized by Unity, and the private constructor means code outside the class uses
 * these static instances rather than creating new ones.
 */
using UnityEngine;
using UnityEditor;
using System;

namespace CyvoTro.BuildPipeline
{
	[Serializable]
	public sealed class BuildStore
	{

		/// <summary>
		/// This has to be declared before the store fields, since static initializers run top to
		/// bottom and each DefineSymbol assignment reads it; declared later it would still be null,
		/// and null + "APPSTORE" yields plain "APPSTORE" with no prefix.
		/// </summary>
		public static readonly string DefinePrefix = "STORE_";
		
		//Apple
		public static readonly BuildStore AppStore = new BuildStore { Name = "App Store", DefineSymbol = "APPSTORE" };

		//Google
		public static readonly BuildStore PlayStore = new BuildStore { Name = "Google Play Store", DefineSymbol = "PLAYSTORE" };

		//Amazon
		public static readonly BuildStore Amazon = new BuildStore { Name = "Amazon Appstore", DefineSymbol = "AMAZON" };      
        
        //Opera
        public static readonly BuildStore Opera = new BuildStore { Name = "Opera Mobile Store", DefineSymbol = "OPERA" };

		public static readonly BuildStore AppBazaar = new BuildStore { Name="App Bazaar", DefineSymbol = "APPBAZAAR" };

		public static readonly BuildStore Syska = new BuildStore{ Name="Syska", DefineSymbol = "SYSKA" };
		
		public static readonly BuildStore AppsDaily = new BuildStore{ Name="Apps Daily", DefineSymbol = "APPSDAILY" };
		
		public static readonly BuildStore SpeedFetch = new BuildStore{ Name="Speed Fetch", DefineSymbol = "SPEEDFETCH" };
		
		public static readonly BuildStore Disney = new BuildStore{ Name="Disney", DefineSymbol = "DISNEY" };
		
		/// <summary>
		/// A conditional symbol must be an identifier, so "9GAMES" alone would not work, but after
		/// prefixing it becomes "STORE_9GAMES", which does.
		/// </summary>
		public static readonly BuildStore NineGames = new BuildStore{ Name="9 Games", DefineSymbol = "9GAMES" };
		
		public static readonly BuildStore Vodafone = new BuildStore{ Name="Vodafone", DefineSymbol = "VODAFONE" };
		
		public static readonly BuildStore Cygnus = new BuildStore{ Name="Cygnus", DefineSymbol = "CYGNUS" };
		public static readonly BuildStore OpenMobile = new BuildStore{ Name="OpenMobile", DefineSymbol = "OPENMOBILE" };

		//Windows
		public static readonly BuildStore WinPhone8 = new BuildStore { Name = "Windows Phone Store", DefineSymbol = "WINPHONE8" };
		public static readonly BuildStore WinStore = new BuildStore { Name = "Windows Store", DefineSymbol = "WINSTORE" };
		
		//Others
		public static readonly BuildStore GetJar = new BuildStore { Name = "Get Jar", DefineSymbol = "GETJAR" };
		public static readonly BuildStore SlideMe = new BuildStore { Name = "Slide Me", DefineSymbol = "SLIDEME" };
		public static readonly BuildStore MobanGo = new BuildStore { Name = "Moban Go", DefineSymbol = "MOBANGO" };
        public static readonly BuildStore AmazonStore = new BuildStore { Name = "Amazon", DefineSymbol = "AMAZONSTORE" };
        public static readonly BuildStore TelenorPakistan = new BuildStore { Name = "Telenor Pakistan", DefineSymbol = "TELENORPAKISTAN" };
		
		//Unknown
		public static readonly BuildStore Unknown = new BuildStore { Name = "Unknown" };
		
		[SerializeField]
		private string _Name;
		
		[SerializeField]
		private string _DefineSymbol;
		
		private BuildStore() { }
		
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		
		public string DefineSymbol
		{
			get { return _DefineSymbol; }
			// The prefix is added on every assignment, including values read back from the getter:
			// setting "STORE_X" stores "STORE_STORE_X". Unknown never sets this property, so its
			// symbol stays null and gets no prefix.
			set { _DefineSymbol = DefinePrefix + value; }
		}
	}
}
