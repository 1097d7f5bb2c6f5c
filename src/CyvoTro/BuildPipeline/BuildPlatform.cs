/*
 * Defines a fixed set of platform instances, each pairing a display name with the BuildStore
 * instances it can ship to, and gathers them in AllPlatforms for lookup or iteration. The
 * constructor is private, so code outside the class picks one of these static instances instead of
 * building its own. Unity serializes the two backing fields, so a chosen platform's name and store
 * list can be kept in editor data.
 */
using UnityEditor;
using System;
using System.Collections.Generic;

namespace CyvoTro.BuildPipeline
{
	[Serializable]
	public sealed class BuildPlatform
	{
		public static readonly BuildPlatform iOS = new BuildPlatform 
		{
			Name = "Apple iOS", 
			Stores = new List<BuildStore>() { BuildStore.AppStore }
		};
		
		public static readonly BuildPlatform Android = new BuildPlatform 
		{
			Name = "Google Android", 
			Stores = new List<BuildStore>() {
				BuildStore.PlayStore, 
				BuildStore.Amazon, 
				BuildStore.Opera, 
				BuildStore.AppBazaar, 
				BuildStore.Syska, 
                BuildStore.AmazonStore, 
                BuildStore.TelenorPakistan, 
				BuildStore.MobanGo, 
				BuildStore.SlideMe, 
				BuildStore.AppsDaily, 
				BuildStore.SpeedFetch, 
				BuildStore.Disney,
				BuildStore.NineGames, 
				BuildStore.Vodafone,
				BuildStore.GetJar, 
				BuildStore.Cygnus, 
				BuildStore.OpenMobile 
			}
		};
		
		public static readonly BuildPlatform WinRT = new BuildPlatform 
		{
			Name = "Windows RT", 
			Stores = new List<BuildStore>() { BuildStore.WinStore, BuildStore.WinPhone8 } 
		};
        
        public static readonly BuildPlatform Unknown = new BuildPlatform
        {
            Name = "Unknown",
            Stores = new List<BuildStore>(){ BuildStore.Unknown }
        };
		
		/// <summary>
		/// This must stay after the four fields it lists, because static initializers run in
		/// textual order; moved above them, the array would hold four nulls.
		/// </summary>
		public static readonly BuildPlatform[] AllPlatforms = 
		{ 
			iOS, 
			Android, 
			WinRT,
            Unknown
		};
		
		[UnityEngine.SerializeField]
		private string _Name;
		
		[UnityEngine.SerializeField]
		private List<BuildStore> _Stores;
		
		private BuildPlatform() { }
		
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		
		/// <summary>
		/// The getter hands out the shared list itself, so adding or removing stores through a
		/// static instance changes it for every caller.
		/// </summary>
		public List<BuildStore> Stores
		{
			get { return _Stores; }
			set { _Stores = value; }
		}
	}
}
