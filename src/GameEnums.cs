/*
 * The enumerations that the game's scripts share: enemy AI states, menu panels, HUD pop-up texts and
 * aim sprites, loot and key types, one-time tips, enemy hit boxes, languages, menu toggles and
 * player-list buttons, waypoint types, level music and the weapon manager's state. Where a value is
 * used as an array index (m_PopUpText, m_AimSprite, b_KeyList, the tips) its number is that slot,
 * and the first member of each is the value a new field starts with.
 */

//** Enemy states, switched on by Npc_AI.Update and Npc_EnemyManager.SetNpcAiAnimState
public enum enum_NpcAiState {
	NPC_AI_DEFAULT = 0,
	NPC_AI_PATROL = 1,
	NPC_AI_HOWL = 2,
	NPC_AI_WAIT = 3,
	NPC_AI_DIG_OUT = 4,
	NPC_AI_LOOK_AROUND = 5,
	NPC_AI_HUNT_SILENT = 6,
	NPC_AI_HUNT_WALK = 7,
	NPC_AI_HUNT_RUN = 8,
	NPC_AI_LASH_OUT = 9,
	NPC_AI_ATTACK = 10,
	NPC_AI_AFTER_ATTACK = 11,
	NPC_AI_POWER_ATTACK = 12,
	NPC_AI_FAR_ATTACK = 13,
	NPC_AI_TRIGGER = 14,
	NPC_AI_GET_DAMAGE = 15,
	NPC_AI_DEATH = 16,
	NPC_AI_DEATH_FLY = 17,
	NPC_AI_DISABLE = 18,
	NPC_AI_WIN = 19,
	NPC_AI_DISAPPEAR = 20,
}

//** Side effect of a menu button (NGUI_OpenPanel), remembered by GameBarManager for NGUI_ClosePanel
public enum enumOpenPanel {
	PANEL_SELECT_DEFAULT = 0,
	PANEL_SELECT_OPTIONS = 1,
	PANEL_SELECT_PAUSE = 2,
	PANEL_SELECT_AN_PAUSE = 3,
	PANEL_START_GAME = 4,
	PANEL_SET_MAIN_MENU = 5,
	PANEL_ENTER_NAME = 6,
}

//** Which parent panel level is remembered
public enum enumMemoryPanel {
	PANEL_MEMORY_LEVEL_NONE = 0,
	PANEL_MEMORY_LEVEL_01 = 1,
	PANEL_MEMORY_LEVEL_02 = 2,
}

//** Pop-up text, the value indexes GameBarManager.m_PopUpText (TEXT_NONE shows nothing)
public enum enumPopUpText {
	TEXT_NONE = 0,
	TEXT_SECRET_PLACE = 1,
	TEXT_PRESS_TO_GET = 2,
}

//** Aim sprite, the value indexes GameBarManager.m_AimSprite
public enum enumAimSprite {
	AIM_CROSS = 0,
	AIM_HAND = 1,
}

//** What a pick-up gives
public enum enumLootType {
	LOOT_NONE = 0,
	LOOT_AMMO = 1,
	LOOT_EQUIPMENT = 2,
	LOOT_WEAPON = 3,
	LOOT_KEY = 4,
}

//** Key, the value indexes GameParameter.b_KeyList (slots 0 to 3)
public enum enumLootKeyType {
	LOOT_KEY_01 = 0,
	LOOT_KEY_02 = 1,
	LOOT_KEY_03 = 2,
	LOOT_KEY_04 = 3,
}

//** One-time tip, the value selects iShowHelpful_01 to _10 and NGUI_Helpful.m_HelpfulPrefab
public enum enum_Helpful {
	HELPFUL_01 = 0,
	HELPFUL_02 = 1,
	HELPFUL_03 = 2,
	HELPFUL_04 = 3,
	HELPFUL_05 = 4,
	HELPFUL_06 = 5,
	HELPFUL_07 = 6,
	HELPFUL_08 = 7,
	HELPFUL_09 = 8,
	HELPFUL_10 = 9,
}

//** Enemy hit box, picks the damage factor
public enum enum_EnemyHitBoxesType {
	ENEMY_BOODY = 0,
	ENEMY_HEAD = 1,
	ENEMY_LEG = 2,
}

//** Localization language
public enum enum_Language {
	LANGUAGE_EN = 0,
	LANGUAGE_DE = 1,
	LANGUAGE_RU = 2,
}

//** Menu toggle (NGUI_Togle)
public enum enumToggleType {
	DEFAULT = 0,
	TIME_BAR = 1,
	SHOW_HELP = 2,
}

//** Player list button (NGUI_EditPlayerList)
public enum enumEditPlayerList {
	NEW = 0,
	DELETE = 1,
	CONFIRM = 2,
	RETURN = 3,
}

//** Waypoint, a breather waypoint makes the enemy look around
public enum enum_WayPointType {
	WAIPOINT_NORMAL = 0,
	WAIPOINT_BREATHER = 1,
}

//** Level music (LevelMusic.PlayMusic), LEVEL_MUSIK_NULL is no music
public enum enumLevelMusikType {
	LEVEL_MUSIK_NULL = 0,
}

//** Weapon manager state, alive while the player lives
public enum enum_WeaponManager {
	WEAPON_MANAGER_ALIVE = 0,
	WEAPON_MANAGER_DEAD = 1,
}
