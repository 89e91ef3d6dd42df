/*
 * Holds references to the run's prefabs, coin textures and sound clips, loaded from Resources
 * folders by path. It is a plain class, not a component: callers create an instance and call
 * LoadData before reading any field, since every field stays null until then.
 */
using UnityEngine;

public class LoadResources
{
		/// <summary>
		/// Grouped as player variants, stone tiles, bridge tiles with the Bridge2Stone transition
		/// piece, decorations and pickups; each pairs with the prefab path assigned to it in
		/// LoadData.
		/// </summary>
		public GameObject playerDeadPrefab,playerDeadPrefab_Gravity,playerPrefab, Stone_ITile, Stone_ITileBroken, Stone_ITileBrokenHalf, Stone_ITile_ObstacleJump,
		Stone_ITile_ObstacleDuck, Stone_LTile,Stone_ITile_Broken_Roller,Stone_ITile_BrokenHalf_Crates,
		Bridge_ITile, Bridge_ITileBroken, Bridge_ITileBrokenHalf, Bridge_ITile_ObstacleJump, 
		Bridge_ITile_ObstacleDuck, Bridge_LTile,Bridge_ITile_ObstacleJump_Roller,
		Bridge_ITile_ObstacleJump_Wire,Bridge_ITile_BrokenHalf_Crates,Bridge_ITile_ObstacleDuck_Fire, Bridge2Stone_ITile,
		Column,Arch,GoldCoin,Magnet,Shield;

	//Textures
	public Texture BlueTexture , RedTexture , YellowTexture;
	/// <summary>
	/// Paths are relative to a Resources folder and carry no file extension. Resources.Load returns
	/// null when nothing is found at a path, and the as cast also yields null for an asset of
	/// another type, so a renamed or moved asset leaves its field null without any error here.
	/// </summary>
	public void LoadData()
	{
		//Actors
		this.playerDeadPrefab = Resources.Load("RunPrefabs/Character/WithoutMagnet") as GameObject;
		this.playerDeadPrefab_Gravity = Resources.Load("RunPrefabs/Character/U_Character_REF 1") as GameObject;
		this.playerPrefab = Resources.Load("RunPrefabs/Character/WithMagnet") as GameObject;
		//Ground
		this.Stone_ITile = Resources.Load("RunPrefabs/I-Tile") as GameObject;
		this.Stone_ITileBroken = Resources.Load("RunPrefabs/I-Tile_Broken") as GameObject;
		this.Stone_ITileBrokenHalf = Resources.Load("RunPrefabs/I-Tile_HalfBroken") as GameObject;
		this.Stone_ITile_ObstacleJump = Resources.Load("RunPrefabs/I-Tile.Obst.Crates") as GameObject;
		this.Stone_ITile_ObstacleDuck = Resources.Load("RunPrefabs/I-Tile.Obst.Column") as GameObject;
		this.Stone_LTile = Resources.Load("RunPrefabs/L-Tile") as GameObject;
		this.Stone_ITile_Broken_Roller = Resources.Load ("RunPrefabs/I-Tile Broken With Roller") as GameObject;
		this.Stone_ITile_BrokenHalf_Crates = Resources.Load ("RunPrefabs/I-Tile Half Broken_Box") as GameObject;

		this.Bridge_ITile = Resources.Load("RunPrefabs/Bridge_I-Tile") as GameObject;
		this.Bridge_ITileBroken = Resources.Load("RunPrefabs/Bridge_I-Tile_Broken") as GameObject;
		this.Bridge_ITileBrokenHalf = Resources.Load("RunPrefabs/Bridge_I-Tile_HalfBroken") as GameObject;
		this.Bridge_ITile_ObstacleJump = Resources.Load("RunPrefabs/Bridge.I-Tile.Obst.Crates") as GameObject;
		this.Bridge_ITile_ObstacleDuck = Resources.Load("RunPrefabs/Bridge.I-Tile.Obst.Root") as GameObject;
		this.Bridge_LTile = Resources.Load("RunPrefabs/Bridge_L-Tile") as GameObject;
		this.Bridge_ITile_ObstacleJump_Roller = Resources.Load ("RunPrefabs/Bridge_I-Tile Obst.Roller") as GameObject;
		this.Bridge_ITile_ObstacleJump_Wire = Resources.Load ("RunPrefabs/Bridge.I-Tile.Obst.Wires") as GameObject;
		this.Bridge_ITile_BrokenHalf_Crates = Resources.Load ("RunPrefabs/Bridge_I-Tile_HalfBroken_Cra") as GameObject;
		this.Bridge_ITile_ObstacleDuck_Fire = Resources.Load ("RunPrefabs/Bridge_I-Tile Fire") as GameObject;
		this.Bridge2Stone_ITile = Resources.Load("RunPrefabs/Bridge2Stone") as GameObject;
		//Decoration
		this.Column = Resources.Load("RunPrefabs/Deco.Column") as GameObject;
		this.Arch = Resources.Load("RunPrefabs/Deco.Archway") as GameObject;
		//Items
		this.GoldCoin = Resources.Load("RunPrefabs/coin_d") as GameObject;
		// These two pickups load from their own folders rather than RunPrefabs.
		this.Magnet = Resources.Load ("magnet/Magnet") as GameObject;
		this.Shield = Resources.Load ("Shield/Shield") as GameObject;
		// Coins
		this.BlueTexture = Resources.Load ("Coin_Texture/coin_blue") as Texture;
		this.RedTexture = Resources.Load ("Coin_Texture/coin_red") as Texture;
		this.YellowTexture = Resources.Load ("Coin_Texture/coin_yellow") as Texture;
		//CoinsSounds
		this.CoinAudio = Resources.Load ("CoinsSound") as AudioClip;
		//Player Sounds
		this.fallAudio = Resources.Load ("Fall") as AudioClip;
		this.JumpAudio = Resources.Load ("Jump") as AudioClip;
	}
	void Update () {
	
	}
	//Audios
	public AudioClip fallAudio , JumpAudio , CoinAudio;
}
