/*
 * Sound identifiers; SND_NONE is -1 and the rest count up from SND_CLICK at 0 in declaration
 * order, covering interface, economy, battle, music, splash and vault sounds.
 */
using UnityEngine;

public enum SndIdGame
{
		/// <summary>
		/// At -1 this sits outside the run of real ids, which starts at 0, and it is not the
		/// default value, which is SND_CLICK.
		/// </summary>
		SND_NONE = -1,
		SND_CLICK,
		SND_PURCHASE,
		SND_POP_UP_IN,
		SND_GOLD_COIN,
		SND_GOLD_LOOP,
		SND_GEM,
		SND_BUILDING_START,
		SND_BUILDING_COMPLETE,
		SND_HERO_RECHARGE,
		SND_EQUIP_GEAR,
		SND_USE_ENERGY,
		SND_USE_POTION,
		SND_CHEST_IMPACT1,
		SND_CHEST_IMPACT2,
		SND_CHEST_SQUEAK,
		SND_CHEST_OPEN,
		SND_NOTIFICATION,
		SND_SPECIAL_LOOT,
		SND_CAMPAIGN_UNLOCKED,
		SND_EXPLOSION,
		SND_COVER_DESTROYED,
		SND_LEVEL_UP,
		SND_XP_GAIN_LOOP,
		SND_XP_GAIN_LOOP_2,
		SND_BLOCK_NORMAL,
		SND_BLOCK_CRITICAL,
		SND_JUMP_LAND,
		SND_ON_FIRE,
		SND_WALK_STEP,
		SND_FEEDBACK_PLAYER_TEAM_HEALTH_LOW,
		SND_SACRIFICE_START,
		SND_SACRIFICE_SLOT,
		SND_HIRE_HERO,
		SND_BATTLE_START,
		SND_SELECT_OPPONENT_ATTACK,
		SND_GENERIC_SKILL,
		/// <summary>
		/// Music ids form one block from SND_MUSIC_INTRO_THEME (36) to SND_MUSIC_SELECT_OPPONENT
		/// (44).
		/// </summary>
		SND_MUSIC_INTRO_THEME,
		SND_MUSIC_FORTRESS_THEME,
		/// <summary>
		/// The good, evil and neutral map themes are 38 to 40 here but 1 to 3 in MapMusic, so a
		/// direct cast between the two enums does not line them up.
		/// </summary>
		SND_MUSIC_GOOD_MAP,
		SND_MUSIC_EVIL_MAP,
		SND_MUSIC_NEUTRAL_MAP,
		SND_MUSIC_VICTORY,
		SND_MUSIC_DEFEAT,
		SND_MUSIC_RESULTS,
		SND_MUSIC_SELECT_OPPONENT,
		/// <summary>
		/// Values resume after the music block at 45 and end with SND_WELL_SPLASH at 54; any member
		/// inserted above shifts all of them.
		/// </summary>
		SND_SPLASH_OPEN,
		SND_SPLASH_CLOSE,
		SND_FUSION_START,
		SND_FUSION_END,
		SND_FUSION_LOOP,
		SND_XP_GAIN_FINISH,
		SND_SELECT_NODE,
		SND_VAULT_SLOT,
		SND_VAULT_END,
		SND_WELL_SPLASH,
}
