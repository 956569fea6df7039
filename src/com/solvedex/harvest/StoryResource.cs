/*
 * Declares item identifiers in three parallel enums: ITEM_ID holds numeric item codes grouped into
 * thousands-blocks by kind, while ITEM_LIST and ITEM_NAME number the same kinds of item from zero
 * in declaration order. The three share member names but not values, so moving between them needs
 * a name-based lookup such as Enum.Parse on ToString, not an int cast. ITEM_NAME's comments give
 * the display text each ordinal stands for.
 */
using UnityEngine;

namespace com.solvedex.harvest
{
	/// <summary>
	/// Codes are grouped by the thousands digit: 1xxx recovery, 2xxx skill-level-up, 3xxx coupons
	/// and integrate tickets, 4xxx story keys, 5xxx music keys, 6xxx gacha tickets, 7xxx limit
	/// break, 8xxx evolution, with event items above 100000.
	/// </summary>
	public enum ITEM_ID {
		GL06_HEALING			= 1001,
		
		/// <summary>
		/// Within this skill-up block the hundreds digit gives rarity (20xx R, 21xx SR, 22xx UR)
		/// and the last digit the character, so 2103 is the SR item for the third character listed.
		/// </summary>
		GL06_SKILLUP_YOSUKE_R	= 2001,
		GL06_SKILLUP_TAKT_R		= 2002,
		GL06_SKILLUP_YUJI_R		= 2003,
		GL06_SKILLUP_HIRO_R		= 2004,
		GL06_SKILLUP_KAZUKI_R	= 2005,
		GL06_SKILLUP_HIJIRI_R	= 2006,
		
		GL06_SKILLUP_YOSUKE_SR	= 2101,
		GL06_SKILLUP_TAKT_SR	= 2102,
		GL06_SKILLUP_YUJI_SR	= 2103,
		GL06_SKILLUP_HIRO_SR	= 2104,
		GL06_SKILLUP_KAZUKI_SR	= 2105,
		GL06_SKILLUP_HIJIRI_SR	= 2106,
		
		GL06_SKILLUP_YOSUKE_UR	= 2201,
		GL06_SKILLUP_TAKT_UR	= 2202,
		GL06_SKILLUP_YUJI_UR	= 2203,
		GL06_SKILLUP_HIRO_UR	= 2204,
		GL06_SKILLUP_KAZUKI_UR	= 2205,
		GL06_SKILLUP_HIJIRI_UR	= 2206,
		
		GL06_COUPON_GACHA		= 3001,
		GL06_COUPON_GACHA_SR	= 3002,
		
		GL06_BREAKTHROUGH_N		= 7001,
		GL06_BREAKTHROUGH_R		= 7002,
		GL06_BREAKTHROUGH_SR	= 7003,
		GL06_BREAKTHROUGH_UR	= 7004,
		
		GL06_EVOLUTION_YOSUKE	= 8001,
		GL06_EVOLUTION_TAKT		= 8002,
		GL06_EVOLUTION_YUJI		= 8003,
		GL06_EVOLUTION_HIRO		= 8004,
		GL06_EVOLUTION_KAZUKI	= 8005,
		GL06_EVOLUTION_HIJIRI	= 8006,
		
		/// <summary>
		/// From here the codes overlap the GL06 block: 1001, 2001 to 2006, 3001, 3002, 7001 to 7004
		/// and 8001 to 8006 each name two members, so casting such an int yields one value whose
		/// ToString may print either name, and a switch cannot have case labels for both.
		/// RECOVERY_10 and RECOVERY_20 are negative.
		/// </summary>
		RECOVERY_10				= -1001,
		RECOVERY_20				= -1000,
		RECOVERY_30				= 1001,
		RECOVERY_50				= 1002,
		RECOVERY_ALL			= 1003,
		
		SLvUP_ARIA_R			= 2001,
		SLvUP_ARIA_SR			= 2002,
		SLvUP_ARIA_UR			= 2003,
		SLvUP_HIMEYA_R			= 2004,
		SLvUP_HIMEYA_SR			= 2005,
		SLvUP_HIMEYA_UR			= 2006,
		SLvUP_ORANGE_R			= 2007,
		SLvUP_ORANGE_SR			= 2008,
		SLvUP_ORANGE_UR			= 2009,
		
		INTEGRATE_R				= 3001,
		INTEGRATE_SR			= 3002,
		INTEGRATE_UR			= 3003,
		
		STORY_KEY_001			= 4001,
		STORY_KEY_002			= 4002,
		STORY_KEY_003			= 4003,
		STORY_KEY_004			= 4004,
		STORY_KEY_005			= 4005,
		STORY_KEY_006			= 4006,
		STORY_KEY_007			= 4007,
		STORY_KEY_008			= 4008,
		STORY_KEY_009			= 4009,
		STORY_KEY_010			= 4010,
		
		MUSIC_KEY_001			= 5001,
		MUSIC_KEY_002			= 5002,
		MUSIC_KEY_003			= 5003,
		MUSIC_KEY_004			= 5004,
		MUSIC_KEY_005			= 5005,
		MUSIC_KEY_006			= 5006,
		MUSIC_KEY_007			= 5007,
		MUSIC_KEY_008			= 5008,
		MUSIC_KEY_009			= 5009,
		MUSIC_KEY_010			= 5010,
		
		GACHA_TICKET			= 6001,
		GACHA_TICKET_SR			= 6002,
		GACHA_TICKET_UR			= 6003,
		GACHA_TICKET_UR_SUPPORT	= 6004,
		GACHA_TICKET_10			= 6005,
		
		LIMIT_BREAK_N			= 7001,
		LIMIT_BREAK_HN			= 7002,
		LIMIT_BREAK_R			= 7003,
		LIMIT_BREAK_SR			= 7004,
		LIMIT_BREAK_UR			= 7005,
		LIMIT_BREAK_AR			= 7006,
		
		ALICIA_EVOLVE			= 8001,
		AKARI_EVOLVE			= 8002,
		AI_EVOLVE				= 8003,
		AKIRA_EVOLVE			= 8004,
		AIKA_EVOLVE				= 8005,
		AZUSA_EVOLVE			= 8006,
		ATHENA_EVOLVE			= 8007,
		ALICE_EVOLVE			= 8008,
		ANYA_EVOLVE				= 8009,
		
		EVENT_CACAO				= 100002,
		EVENT_CHERRYBLOSSOM		= 100003,
	}
	
	
	
	
	
	
	
	/// <summary>
	/// Ordinals run 0 to 43 with no gaps; unlike ITEM_ID there are no GL06, limit-break or
	/// evolution members.
	/// </summary>
	public enum ITEM_LIST
	{
		RECOVERY_10 = 0,
		RECOVERY_20,
		RECOVERY_30,
		RECOVERY_50,
		RECOVERY_ALL,
		SLvUP_ARIA_R,
		SLvUP_ARIA_SR,
		SLvUP_ARIA_UR,
		SLvUP_HIMEYA_R,
		SLvUP_HIMEYA_SR,
		SLvUP_HIMEYA_UR,
		SLvUP_ORANGE_R,
		SLvUP_ORANGE_SR,
		SLvUP_ORANGE_UR,
		INTEGRATE_R,
		INTEGRATE_SR,
		INTEGRATE_UR,
		STORY_KEY_001,
		STORY_KEY_002,
		STORY_KEY_003,
		STORY_KEY_004,
		STORY_KEY_005,
		STORY_KEY_006,
		STORY_KEY_007,
		STORY_KEY_008,
		STORY_KEY_009,
		STORY_KEY_010,
		MUSIC_KEY_001,
		MUSIC_KEY_002,
		MUSIC_KEY_003,
		MUSIC_KEY_004,
		MUSIC_KEY_005,
		MUSIC_KEY_006,
		MUSIC_KEY_007,
		MUSIC_KEY_008,
		MUSIC_KEY_009,
		MUSIC_KEY_010,
		GACHA_TICKET,
		GACHA_TICKET_SR,
		GACHA_TICKET_UR,
		GACHA_TICKET_UR_SUPPORT,
		GACHA_TICKET_10,
		/// <summary>
		/// EVENT_CACAO is 42 here but 48 in ITEM_NAME, which inserts six limit-break members after
		/// GACHA_TICKET_10, so the two enums agree by int only up to 41.
		/// </summary>
		EVENT_CACAO,
		EVENT_CHERRYBLOSSOM,
	}
	
	/// <summary>
	/// Same zero-based numbering as ITEM_LIST through GACHA_TICKET_10; adds limit-break members 42
	/// to 47 but has no evolution members.
	/// </summary>
	public enum ITEM_NAME
	{
		RECOVERY_10 = 0, 			        //HP回復(小)
		RECOVERY_20,	 			        //HP回復(中)
		RECOVERY_30,	 			        //HP回復(大)
		RECOVERY_50,	 			        //HP回復(極大)
		RECOVERY_ALL,			       	    //HP全回復
		SLvUP_ARIA_R,			        	//成長値アップ(アリア ノーマル)
		SLvUP_ARIA_SR,		        		//成長値アップ(アリア スーパー)
		SLvUP_ARIA_UR,		        		//成長値アップ(アリア ウルトラ)
		SLvUP_HIMEYA_R,		       			//成長値アップ(上川ひめや ノーマル)
		SLvUP_HIMEYA_SR,		   			//成長値アップ(上川ひめや スーパー)
		SLvUP_HIMEYA_UR,		    		//成長値アップ(上川ひめや ウルトラ)
		SLvUP_ORANGE_R,		    			//成長値アップ(飯田夢乃 ノーマル)
		SLvUP_ORANGE_SR,	 			    //成長値アップ(飯田夢乃 スーパー)
		SLvUP_ORANGE_UR,	 			    //成長値アップ(飯田夢乃 ウルトラ)
		INTEGRATE_R,			     		//インテグレートチケット ノーマル
		INTEGRATE_SR,		    			//インテグレートチケット スーパー
		INTEGRATE_UR,				        //インテグレートチケット ウルトラ
		STORY_KEY_001,						//ストーリー開放キー
		STORY_KEY_002,						//ストーリー開放キー
		STORY_KEY_003,						//ストーリー開放キー
		STORY_KEY_004,						//ストーリー開放キー
		STORY_KEY_005,						//ストーリー開放キー
		STORY_KEY_006,						//ストーリー開放キー
		STORY_KEY_007,						//ストーリー開放キー
		STORY_KEY_008,						//ストーリー開放キー
		STORY_KEY_009,						//ストーリー開放キー
		STORY_KEY_010,						//ストーリー開放キー
		MUSIC_KEY_001,					    //楽曲開放キー
		MUSIC_KEY_002,					    //楽曲開放キー
		MUSIC_KEY_003,					    //楽曲開放キー
		MUSIC_KEY_004,					    //楽曲開放キー
		MUSIC_KEY_005,					    //楽曲開放キー
		MUSIC_KEY_006,					    //楽曲開放キー
		MUSIC_KEY_007,					    //楽曲開放キー
		MUSIC_KEY_008,					    //楽曲開放キー
		MUSIC_KEY_009,					    //楽曲開放キー
		MUSIC_KEY_010,					    //楽曲開放キー
		GACHA_TICKET,                       //ガチャチケット
		GACHA_TICKET_SR,                    //ガチャチケット(StreetArtistまたはCatchyPOPModel確定)
		GACHA_TICKET_UR,                    //ガチャチケット(CatchyPOPModelピックアップ確定)
		GACHA_TICKET_UR_SUPPORT,            //ガチャチケット Linked-UR
		GACHA_TICKET_10,					//ガチャチケット１０連
		LIMIT_BREAK_N,						//限界突破アイテム N
		LIMIT_BREAK_HN,						//限界突破アイテム HN
		LIMIT_BREAK_R,						//限界突破アイテム R
		LIMIT_BREAK_SR,						//限界突破アイテム SR
		LIMIT_BREAK_UR,						//限界突破アイテム UR
		LIMIT_BREAK_AR,						//限界突破アイテム AR
		EVENT_CACAO,                      //イベントアイテム　カカオ豆
		EVENT_CHERRYBLOSSOM,              //イベントアイテム　桜の花びら
	}
}
