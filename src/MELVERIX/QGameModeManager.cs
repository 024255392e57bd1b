/*
 * Keeps one shared game mode for the client and turns it into permission state: a set of public
 * Can* flags and a private list of forbidden function ids. Apart from setup and cleanup, only
 * ChangeGameMode changes the mode. It first restores every permission through ResetData, fires the
 * mode-change event when the mode actually differs, then applies the new mode's restrictions.
 * IsForbidden, CanEnterMap and the IsIn* properties read that state. OpenUI uses it, after an
 * unlock check, to open a function's screen or show a tip naming the current mode. Destroy and
 * Cleanup return the shared instance to free mode with nothing restricted.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace MELVERIX
{
[ExportToLua]
public class QGameModeManager
{
	/// <summary>
	/// Created on first read of Instance; Destroy sets it back to null so the next read builds a
	/// fresh manager.
	/// </summary>
	private static QGameModeManager instance;
	/// <summary>
	/// Function ids blocked in the current mode. Only ChangeGameMode's switch adds to it and
	/// ResetData empties it, so between calls it holds the entries of one mode, plus the non-leader
	/// additions in TEAM_MODE.
	/// </summary>
	private List<FunctionId> ForbiddenFunctionList = new List<FunctionId>();

	/// <summary>
	/// Every Can* flag starts true and ResetData puts it back to true. A mode case only ever lowers
	/// flags, so a flag a case does not mention stays allowed in that mode.
	/// </summary>
	[ExportToLua]
	public bool CanOpenExplore = true;

	[ExportToLua]
	public bool CanTalkToNpc = true;

	[ExportToLua]
	public bool CanCompareNotes = true;

	[ExportToLua]
	public bool CanChallegeGuardian = true;

	[ExportToLua]
	public bool CanChangeMapInRefreshMonster = true;

	[ExportToLua]
	public bool CanChallegeRefreshMonster = true;

	[ExportToLua]
	public bool CanOpenWorldMap = true;

	[ExportToLua]
	public bool CanTouchNavigationBar = true;

	[ExportToLua]
	public bool CanDoMainTask = true;

	[ExportToLua]
	public bool CanDoHuntTask = true;

	[ExportToLua]
	public bool CanDoGuildTask = true;

	[ExportToLua]
	public bool CanTouchMap = true;	

	[ExportToLua]
	public bool CanTeamByManual = true;

	[ExportToLua]
	public bool CanOpenQuickTeam = true;

	[ExportToLua]
	public bool CanInviteOrApplyToTeam = true;

	[ExportToLua]
	public bool CanUseTreasureMap = true;

    public bool CanWatchCombat = true;

    [ExportToLua]
    public bool CanChallengeMonsterNian = true;

    [ExportToLua]
    public bool CanEnterCityRuins = true;

    public QGameModeManager()
	{}

    /// <summary>
    /// Creates the manager on first read and runs Init, so a new instance starts in FREE_MODE with
    /// all flags true and an empty forbidden list.
    /// </summary>
    [ExportToLua]
    public static QGameModeManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new QGameModeManager();
                instance.Init();
            }
            return instance;
        }
    }

    /// <summary>
    /// Sets the mode directly rather than through ChangeGameMode, so creation sends no event and
    /// changes no head state.
    /// </summary>
    private void Init()
    {
        gameMode = QGameMode.FREE_MODE;
    }

	/// <summary>
	/// Puts the mode back to FREE_MODE and clears all restrictions without going through
	/// ChangeGameMode. No EVENT_GAME_MODE_CHANGE is sent and the player head state is left as is.
	/// Leaving AUTO_TREASURE_MAP_MODE this way also skips the treasure-map reset that
	/// ChangeGameMode does.
	/// </summary>
	public void Cleanup()
	{
		gameMode = QGameMode.FREE_MODE;
		this.ResetData();
	}

    /// <summary>
    /// Cleans up the current instance before dropping it, and does nothing when there is none. A
    /// later Instance read makes a new manager rather than reviving the old one.
    /// </summary>
    public static void Destroy()
    {
        if (instance != null)
        {
            instance.Cleanup();
            instance = null;
        }
    }

    /// <summary>
    /// The private setter keeps the mode and the flags and forbidden list in step, because outside
    /// Init and Cleanup only ChangeGameMode assigns it.
    /// </summary>
    [ExportToLua]
    public QGameMode gameMode
    {
		get;
		private set;
	}

	/// <summary>
	/// Restores the all-allowed baseline. ChangeGameMode depends on this running first, because
	/// each mode case only sets flags to false and appends ids. Without it, restrictions from the
	/// previous mode would carry over and the list would gain repeated ids on every call.
	/// </summary>
	private void ResetData()
	{
		this.CanOpenExplore = true;
		this.CanTalkToNpc = true;
		this.CanCompareNotes = true;
		this.CanChallegeGuardian = true;
		this.CanChangeMapInRefreshMonster = true;
		this.CanChallegeRefreshMonster = true;
		this.CanOpenWorldMap = true;
		this.CanTouchNavigationBar = true;
		this.CanDoMainTask = true;
		this.CanDoHuntTask = true;
		this.CanDoGuildTask = true;
		this.CanTouchMap = true;
		this.CanTeamByManual = true;
		this.CanOpenQuickTeam = true;
		this.CanInviteOrApplyToTeam = true;
	    this.CanEnterCityRuins = true;
        this.CanUseTreasureMap = true;

        this.CanWatchCombat = true;

        this.CanChallengeMonsterNian = true;

        ForbiddenFunctionList.Clear();
	}

    /// <summary>
    /// Takes the mode as a plain int and casts it. A value that matches no QGameMode case still
    /// becomes the mode and still fires the change event. The switch then applies nothing, so every
    /// flag stays true and nothing is forbidden.
    /// </summary>
    [ExportToLua]
    public void ChangeGameModeForLua(int newMode, bool is_leader = false)
    {
        this.ChangeGameMode((QGameMode)newMode, is_leader);
    }

	/// <summary>
	/// Applying the same mode again still rebuilds the restrictions, which is how the leader
	/// variant gets updated. Example: a team member who becomes leader calls
	/// ChangeGameMode(TEAM_MODE, true). oldMode equals newMode, so no event or head-state change
	/// happens. GUARDIAN, GUILD and the other non-leader ids are no longer forbidden, and the
	/// non-leader flags are back to true.
	/// </summary>
	public void ChangeGameMode(QGameMode newMode, bool is_leader = false)
	{
		this.ResetData();

        // Read after the reset but before the assignment, so it holds the mode being left.
        QGameMode oldMode = gameMode;
		gameMode = newMode;

        // Head state, treasure-map cleanup and the event only happen on a real transition between
        // two different modes.
        if (oldMode != newMode)
        {
            // Entering explore mode sets the Explore head state, and leaving it for any other mode
            // sets NORMAL. Moves between two non-explore modes leave the head state alone.
            if (newMode == QGameMode.EXPLORE_MODE)
            {
                QYGlobalData.Instance.ChangePlayerHeadState(PlayerHeadState.Explore);
            }
            else
            {
                if (oldMode == QGameMode.EXPLORE_MODE)
                {
                    QYGlobalData.Instance.ChangePlayerHeadState(PlayerHeadState.NORMAL);
                }

                // Only the exact move from AUTO_TREASURE_MAP_MODE to FREE_MODE resets the auto-use
                // count, stops the player and clears the NPC-talk flag. Going from
                // AUTO_TREASURE_MAP_MODE to TEAM_MODE, for example, keeps the count as it was.
                if (newMode == QGameMode.FREE_MODE && oldMode == QGameMode.AUTO_TREASURE_MAP_MODE)
                {
                    QYGlobalData.Instance.TreasureMapAutoUsedCount = 0;
                    // The player is stopped only when a current map is loaded.
                    if (QYGlobalData.Instance.CurrentMap != null)
                    {
                        QYGlobalData.Instance.CurrentMap.player.StopMove();
                    }
                    QYGlobalData.Instance.IsTalkingToNpc = false;
                }
            }
            // gameMode already holds newMode here, but the switch below has not yet applied its
            // restrictions. At this point the flags and forbidden list still show the reset,
            // all-allowed state.
            QEventCenter.Instance.SendEvent(QEventType.EVENT_GAME_MODE_CHANGE, newMode);
        }


		// Each case lowers flags and appends forbidden ids on top of the reset baseline. FREE_MODE
		// adds nothing, and CUTSCENE_MODE only lowers flags without forbidding any function id.
		switch(newMode)
		{
			case QGameMode.FREE_MODE:
				break;
			// Explore mode leaves CanOpenExplore and CanTalkToNpc true and does not forbid EXPLORE
			// itself, while blocking most other activities and team actions.
			case QGameMode.EXPLORE_MODE:
				this.CanCompareNotes = false;
                this.CanChallegeGuardian = false;
                this.CanChangeMapInRefreshMonster = false;
                this.CanChallegeRefreshMonster = false;
				this.CanTouchNavigationBar = false;
				this.CanDoMainTask = false;
				this.CanDoHuntTask = false;
				this.CanDoGuildTask = false;
				this.CanTouchMap = false;
				this.CanTeamByManual = false;
                this.CanOpenWorldMap = false;
				this.CanOpenQuickTeam = false;
				this.CanInviteOrApplyToTeam = false;
                this.CanEnterCityRuins = false;
                this.CanUseTreasureMap = false;

                this.CanWatchCombat = false;
                this.CanChallengeMonsterNian = false;

				this.ForbiddenFunctionList.Add(FunctionId.CHAPTER);
				this.ForbiddenFunctionList.Add(FunctionId.GUARDIAN);
                this.ForbiddenFunctionList.Add(FunctionId.DAEMON_GUARDIAN);
                this.ForbiddenFunctionList.Add(FunctionId.GUILD);
				this.ForbiddenFunctionList.Add(FunctionId.WORLD_BOSS);
                this.ForbiddenFunctionList.Add(FunctionId.SLIME);
				this.ForbiddenFunctionList.Add(FunctionId.TREASURE_CAT);
                this.ForbiddenFunctionList.Add(FunctionId.PVP);
                this.ForbiddenFunctionList.Add(FunctionId.REAL_PVP);
				this.ForbiddenFunctionList.Add(FunctionId.LUCKY_TRIP);
				this.ForbiddenFunctionList.Add(FunctionId.TEAM);
				this.ForbiddenFunctionList.Add(FunctionId.ADVANCED_PVP);
				this.ForbiddenFunctionList.Add(FunctionId.DAILY_CHALLENGE);
				this.ForbiddenFunctionList.Add(FunctionId.ETERNAL_TOWER);
				break;
			// Same restrictions as explore mode, except that EXPLORE is forbidden here and
			// CanUseTreasureMap stays true.
			case QGameMode.AUTO_TREASURE_MAP_MODE:
                this.CanCompareNotes = false;
                this.CanChallegeGuardian = false;
                this.CanChangeMapInRefreshMonster = false;
                this.CanChallegeRefreshMonster = false;
                this.CanTouchNavigationBar = false;
                this.CanDoMainTask = false;
                this.CanDoHuntTask = false;
                this.CanDoGuildTask = false;
                this.CanTouchMap = false;
                this.CanTeamByManual = false;
                this.CanOpenWorldMap = false;
                this.CanOpenQuickTeam = false;
                this.CanInviteOrApplyToTeam = false;
                this.CanEnterCityRuins = false;

                this.CanWatchCombat = false;
                this.CanChallengeMonsterNian = false;

                this.ForbiddenFunctionList.Add(FunctionId.EXPLORE);
                this.ForbiddenFunctionList.Add(FunctionId.CHAPTER);
                this.ForbiddenFunctionList.Add(FunctionId.GUARDIAN);
                this.ForbiddenFunctionList.Add(FunctionId.DAEMON_GUARDIAN);
                this.ForbiddenFunctionList.Add(FunctionId.GUILD);
                this.ForbiddenFunctionList.Add(FunctionId.WORLD_BOSS);
                this.ForbiddenFunctionList.Add(FunctionId.SLIME);
                this.ForbiddenFunctionList.Add(FunctionId.TREASURE_CAT);
                this.ForbiddenFunctionList.Add(FunctionId.PVP);
                this.ForbiddenFunctionList.Add(FunctionId.REAL_PVP);
                this.ForbiddenFunctionList.Add(FunctionId.LUCKY_TRIP);
                this.ForbiddenFunctionList.Add(FunctionId.TEAM);
                this.ForbiddenFunctionList.Add(FunctionId.ADVANCED_PVP);
                this.ForbiddenFunctionList.Add(FunctionId.DAILY_CHALLENGE);
                this.ForbiddenFunctionList.Add(FunctionId.ETERNAL_TOWER);
                break;
			// Every team member loses main tasks, city ruins and the ids listed first. The block
			// below applies only to non-leaders, so a leader keeps map, navigation, guardian,
			// guild, welfare and treasure-map access.
			case QGameMode.TEAM_MODE:
                this.CanDoMainTask = false;
                this.CanEnterCityRuins = false;

			    this.ForbiddenFunctionList.Add(FunctionId.CHAPTER);
				this.ForbiddenFunctionList.Add(FunctionId.WORLD_BOSS);
                this.ForbiddenFunctionList.Add(FunctionId.PVP);
                this.ForbiddenFunctionList.Add(FunctionId.REAL_PVP);
                this.ForbiddenFunctionList.Add(FunctionId.EXPLORE);
                this.ForbiddenFunctionList.Add(FunctionId.ADVANCED_PVP);
                this.ForbiddenFunctionList.Add(FunctionId.DAILY_CHALLENGE);

                // is_leader is read only by TEAM_MODE, VIRTUAL_BATTLE_MODE and GUILD_FIGHT; the
                // other cases ignore it.
                if(!is_leader)
                {
                    this.ForbiddenFunctionList.Add(FunctionId.GUARDIAN);
                    this.ForbiddenFunctionList.Add(FunctionId.DAEMON_GUARDIAN);
                    this.ForbiddenFunctionList.Add(FunctionId.GUILD);
                    this.ForbiddenFunctionList.Add(FunctionId.SLIME);
                    this.ForbiddenFunctionList.Add(FunctionId.TREASURE_CAT);
                    this.ForbiddenFunctionList.Add(FunctionId.LUCKY_TRIP);
                    this.ForbiddenFunctionList.Add(FunctionId.FALLEN_WELFARE);
                    this.ForbiddenFunctionList.Add(FunctionId.ETERNAL_TOWER);

                    this.CanCompareNotes = false;
                    this.CanChangeMapInRefreshMonster = false;
                    this.CanChallegeRefreshMonster = false;
                    this.CanOpenWorldMap = false;
                    this.CanTouchNavigationBar = false;
                    this.CanDoHuntTask = false;
                    this.CanDoGuildTask = false;
                    this.CanTouchMap = false;
                    this.CanUseTreasureMap = false;

                    this.CanWatchCombat = false;
                    this.CanChallengeMonsterNian = false;
                }
				break;
			case QGameMode.CUTSCENE_MODE:
				this.CanTouchNavigationBar = false;
				this.CanOpenExplore = false;
				this.CanOpenWorldMap = false;
				this.CanTalkToNpc = false;
				this.CanTouchMap = false;
				this.CanOpenQuickTeam = false;
				this.CanInviteOrApplyToTeam = false;
				this.CanEnterCityRuins = false;
                this.CanUseTreasureMap = false;

                this.CanWatchCombat = false;
                this.CanChallengeMonsterNian = false;
                break;
			// Keeps CanTouchMap, CanOpenWorldMap and CanChangeMapInRefreshMonster true and does
			// not forbid REAL_PVP, while forbidding TEAM.
			case QGameMode.REAL_PVP_MATCH_MODE:
				this.CanCompareNotes = false;
				this.CanOpenExplore = false;
				this.CanChallegeGuardian = false;
				this.CanChallegeRefreshMonster = false;
				this.CanTouchNavigationBar = false;
				this.CanDoMainTask = false;
				this.CanDoHuntTask = false;
				this.CanDoGuildTask = false;
				this.CanTeamByManual = false;
				this.CanOpenQuickTeam = false;
				this.CanInviteOrApplyToTeam = false;
				this.CanEnterCityRuins = false;
                this.CanUseTreasureMap = false;

                this.CanWatchCombat = false;
                this.CanChallengeMonsterNian = false;

				this.ForbiddenFunctionList.Add(FunctionId.CHAPTER);
				this.ForbiddenFunctionList.Add(FunctionId.WORLD_BOSS);
				this.ForbiddenFunctionList.Add(FunctionId.SLIME);
				this.ForbiddenFunctionList.Add(FunctionId.TREASURE_CAT);
				this.ForbiddenFunctionList.Add(FunctionId.PVP);
				this.ForbiddenFunctionList.Add(FunctionId.LUCKY_TRIP);
				this.ForbiddenFunctionList.Add(FunctionId.EXPLORE);
				this.ForbiddenFunctionList.Add(FunctionId.TEAM);
				this.ForbiddenFunctionList.Add(FunctionId.ADVANCED_PVP);
				this.ForbiddenFunctionList.Add(FunctionId.DAILY_CHALLENGE);
				this.ForbiddenFunctionList.Add(FunctionId.ETERNAL_TOWER);
				break;
			// The reverse of the case above on two points: TEAM stays reachable but REAL_PVP is
			// forbidden. Map, world map and navigation flags stay true.
			case QGameMode.QUICK_MATCH_TEAM_MODE:
				this.CanCompareNotes = false;
				this.CanOpenExplore = false;
				this.CanChallegeRefreshMonster = false;
				this.CanDoMainTask = false;
				this.CanDoGuildTask = false;
				this.CanTeamByManual = false;
				this.CanInviteOrApplyToTeam = false;
				this.CanOpenQuickTeam = false;
                this.CanEnterCityRuins = false;
                this.CanUseTreasureMap = false;

                this.CanWatchCombat = false;
                this.CanChallengeMonsterNian = false;

				this.ForbiddenFunctionList.Add(FunctionId.CHAPTER);
				this.ForbiddenFunctionList.Add(FunctionId.WORLD_BOSS);
				this.ForbiddenFunctionList.Add(FunctionId.SLIME);
				this.ForbiddenFunctionList.Add(FunctionId.TREASURE_CAT);
				this.ForbiddenFunctionList.Add(FunctionId.PVP);
                this.ForbiddenFunctionList.Add(FunctionId.REAL_PVP);
                this.ForbiddenFunctionList.Add(FunctionId.LUCKY_TRIP);
                this.ForbiddenFunctionList.Add(FunctionId.EXPLORE);
                this.ForbiddenFunctionList.Add(FunctionId.ADVANCED_PVP);
                this.ForbiddenFunctionList.Add(FunctionId.DAILY_CHALLENGE);
                this.ForbiddenFunctionList.Add(FunctionId.ETERNAL_TOWER);
				break;
            // The forbidden list is the same for leader and member. is_leader only decides whether
            // the navigation bar, world map and map touch stay enabled.
            case QGameMode.VIRTUAL_BATTLE_MODE:
                this.CanDoMainTask = false;
                this.CanDoGuildTask = false;
                this.CanDoHuntTask = false;
                this.CanCompareNotes = false;
                this.CanChangeMapInRefreshMonster = false;
                this.CanChallegeRefreshMonster = false;
                this.CanUseTreasureMap = false;
                this.CanOpenQuickTeam = false;
                this.CanChallengeMonsterNian = false;

                this.ForbiddenFunctionList.Add(FunctionId.CHAPTER);
                this.ForbiddenFunctionList.Add(FunctionId.WORLD_BOSS);
                this.ForbiddenFunctionList.Add(FunctionId.PVP);
                this.ForbiddenFunctionList.Add(FunctionId.REAL_PVP);
                this.ForbiddenFunctionList.Add(FunctionId.EXPLORE);
                this.ForbiddenFunctionList.Add(FunctionId.ADVANCED_PVP);
                this.ForbiddenFunctionList.Add(FunctionId.DAILY_CHALLENGE);
                this.ForbiddenFunctionList.Add(FunctionId.GUARDIAN);
                this.ForbiddenFunctionList.Add(FunctionId.DAEMON_GUARDIAN);
                this.ForbiddenFunctionList.Add(FunctionId.GUILD);
                this.ForbiddenFunctionList.Add(FunctionId.SLIME);
                this.ForbiddenFunctionList.Add(FunctionId.TREASURE_CAT);
                this.ForbiddenFunctionList.Add(FunctionId.LUCKY_TRIP);
                this.ForbiddenFunctionList.Add(FunctionId.CITY_RUINS);
                this.ForbiddenFunctionList.Add(FunctionId.ETERNAL_TOWER);

                if(!is_leader)
                {
                    this.CanTouchNavigationBar = false;
                    this.CanOpenWorldMap = false;
			        this.CanTouchMap = false;
                }
                break;
            // ACTIVITY_SUMMARY and ACTIVITY_SUMMARY_2 are forbidden only here and in GUILD_FIGHT.
            // CanEnterCityRuins is not lowered in this mode.
            case QGameMode.CITY_RUINS:
                this.CanCompareNotes = false;
                this.CanChangeMapInRefreshMonster = false;
                this.CanChallegeRefreshMonster = false;
                this.CanOpenWorldMap = false;
                this.CanTouchNavigationBar = false;
                this.CanDoHuntTask = false;
                this.CanDoGuildTask = false;
                this.CanDoMainTask = false;
                this.CanTeamByManual = false;
                this.CanInviteOrApplyToTeam = false;
                this.CanUseTreasureMap = false;
                this.CanOpenQuickTeam = false;
                this.CanChallengeMonsterNian = false;

                this.ForbiddenFunctionList.Add(FunctionId.CHAPTER);
                this.ForbiddenFunctionList.Add(FunctionId.WORLD_BOSS);
                this.ForbiddenFunctionList.Add(FunctionId.PVP);
                this.ForbiddenFunctionList.Add(FunctionId.REAL_PVP);
                this.ForbiddenFunctionList.Add(FunctionId.EXPLORE);
                this.ForbiddenFunctionList.Add(FunctionId.ADVANCED_PVP);
                this.ForbiddenFunctionList.Add(FunctionId.DAILY_CHALLENGE);
                this.ForbiddenFunctionList.Add(FunctionId.GUARDIAN);
                this.ForbiddenFunctionList.Add(FunctionId.DAEMON_GUARDIAN);
                this.ForbiddenFunctionList.Add(FunctionId.GUILD);
                this.ForbiddenFunctionList.Add(FunctionId.SLIME);
                this.ForbiddenFunctionList.Add(FunctionId.TREASURE_CAT);
                this.ForbiddenFunctionList.Add(FunctionId.LUCKY_TRIP);
                this.ForbiddenFunctionList.Add(FunctionId.TEAM);
                this.ForbiddenFunctionList.Add(FunctionId.PVP);

                this.ForbiddenFunctionList.Add(FunctionId.ACTIVITY_SUMMARY);
                this.ForbiddenFunctionList.Add(FunctionId.FALLEN_WELFARE);

                this.ForbiddenFunctionList.Add(FunctionId.ACTIVITY_SUMMARY_2);

                this.ForbiddenFunctionList.Add(FunctionId.ETERNAL_TOWER);
                break;
            // Matches the city-ruins list except that TEAM is not forbidden. CanCompareNotes,
            // CanTeamByManual and CanInviteOrApplyToTeam stay true, CanEnterCityRuins is lowered,
            // and only non-leaders lose CanTouchMap.
            case QGameMode.GUILD_FIGHT:
                this.CanDoMainTask = false;
                this.CanEnterCityRuins = false;
                this.CanChangeMapInRefreshMonster = false;
                this.CanChallegeRefreshMonster = false;

                this.CanOpenWorldMap = false;
                this.CanTouchNavigationBar = false;
                this.CanDoHuntTask = false;
                this.CanDoGuildTask = false;
                this.CanDoMainTask = false;
                this.CanUseTreasureMap = false;
                this.CanOpenQuickTeam = false;

                this.CanChallengeMonsterNian = false;

                if (!is_leader)
                {
                    this.CanTouchMap = false;
                }

                this.ForbiddenFunctionList.Add(FunctionId.CHAPTER);
                this.ForbiddenFunctionList.Add(FunctionId.WORLD_BOSS);
                this.ForbiddenFunctionList.Add(FunctionId.PVP);
                this.ForbiddenFunctionList.Add(FunctionId.REAL_PVP);
                this.ForbiddenFunctionList.Add(FunctionId.EXPLORE);
                this.ForbiddenFunctionList.Add(FunctionId.ADVANCED_PVP);
                this.ForbiddenFunctionList.Add(FunctionId.DAILY_CHALLENGE);
                this.ForbiddenFunctionList.Add(FunctionId.GUARDIAN);
                this.ForbiddenFunctionList.Add(FunctionId.DAEMON_GUARDIAN);
                this.ForbiddenFunctionList.Add(FunctionId.GUILD);
                this.ForbiddenFunctionList.Add(FunctionId.SLIME);
                this.ForbiddenFunctionList.Add(FunctionId.TREASURE_CAT);
                this.ForbiddenFunctionList.Add(FunctionId.LUCKY_TRIP);

                this.ForbiddenFunctionList.Add(FunctionId.ACTIVITY_SUMMARY);
                this.ForbiddenFunctionList.Add(FunctionId.FALLEN_WELFARE);

                this.ForbiddenFunctionList.Add(FunctionId.ACTIVITY_SUMMARY_2);

                this.ForbiddenFunctionList.Add(FunctionId.ETERNAL_TOWER);
                break;
        }
	}

    /// <summary>
    /// Falls back to TEAM_MODE when the player is in a team, with the leader flag read from team
    /// data, and otherwise to FREE_MODE. It is a normal ChangeGameMode call, so leaving a mode
    /// fires the change event and its transition side effects.
    /// </summary>
    [ExportToLua]
	public void ExitCurrentGameMode()
	{
        if(QTeamData.Instance.IsInTeam())
        {
            ChangeGameMode(QGameMode.TEAM_MODE, QTeamData.Instance.IsTeamLeader());
        }
        else
        {
            ChangeGameMode(QGameMode.FREE_MODE, false);
        }
	}

	public bool IsInExploringMode
	{
		get
		{
			return this.gameMode == QGameMode.EXPLORE_MODE;
		}
	}

    [ExportToLua]
	public bool IsInAutoTreasureMapMode
	{
		get
		{
			return this.gameMode == QGameMode.AUTO_TREASURE_MAP_MODE;
		}
	}

	public bool IsInTeamMode
	{
		get
		{
            return this.gameMode == QGameMode.TEAM_MODE;
		}
	}

    public bool IsVirtualBattleMode
    {
        get
        {
            return this.gameMode == QGameMode.VIRTUAL_BATTLE_MODE;
        }
    }

    public bool IsGuildFightMode
    {
        get
        {
            return this.gameMode == QGameMode.GUILD_FIGHT;
        }
    }

    public bool IsInCutsceneMode
	{
		get
		{
			return (this.gameMode == QGameMode.CUTSCENE_MODE);
		}
	}

    /// <summary>
    /// Casts the int to FunctionId and checks the current mode's list. An id that was never added,
    /// including one outside the enum, gives false.
    /// </summary>
    [ExportToLua]
    public bool IsForbidden(int functionId)
    {
		if(this.ForbiddenFunctionList.Contains((FunctionId)functionId))
		{
			return true;
		}

		return false;
    }

    /// <summary>
    /// Two gates run before any screen opens: an unlock check per function id, then the mode's
    /// forbidden list. Failing the first returns quietly or with a tip, depending on the case.
    /// Failing the second shows the mode's forbidden tip instead of opening anything.
    /// </summary>
    [ExportToLua]
    public void OpenUI(FunctionId functionId, System.Object param = null)
    {
        #region Task

        bool isUnlock = true;
        // WORLD_BOSS, GUILD, PVP and LUCKY_TRIP are checked the same way as the default case, but
        // they return without any tip when locked. Only the default branch shows the not-open tip.
        switch (functionId)
        {
            case FunctionId.WORLD_BOSS:
                isUnlock = QTaskDataNew.IsFunctionUnlock((int)FunctionId.WORLD_BOSS, 0, 0, QTaskDataNew.UnlockType.OnlyId);
                break;
            case FunctionId.GUILD:
                isUnlock = QTaskDataNew.IsFunctionUnlock((int)FunctionId.GUILD, 0, 0, QTaskDataNew.UnlockType.OnlyId);
                break;
            case FunctionId.PVP:
                isUnlock = QTaskDataNew.IsFunctionUnlock((int)FunctionId.PVP, 0, 0, QTaskDataNew.UnlockType.OnlyId);
                break;
            case FunctionId.LUCKY_TRIP:
                isUnlock = QTaskDataNew.IsFunctionUnlock((int)FunctionId.LUCKY_TRIP, 0, 0, QTaskDataNew.UnlockType.OnlyId);
                break;
            // EXPLORE skips the unlock check entirely and is refused only in TEAM_MODE, with its
            // own tip. Outside team mode it moves on to the forbidden check.
            case FunctionId.EXPLORE:
                if(this.IsInTeamMode)
                {
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("MapExplore_TeamCanNotExplore"), 3, 1);
                    isUnlock = false;
                }
                break;
            // VIRTUAL_BATTLE is treated as always unlocked and is only subject to the forbidden
            // check.
            case FunctionId.VIRTUAL_BATTLE:
                isUnlock = true;
                break;
            default:
                isUnlock = QTaskDataNew.IsFunctionUnlock((int)functionId, 0, 0, QTaskDataNew.UnlockType.OnlyId);
                if(!isUnlock)
                {
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Common_FunctionNotOpen"), 3, 1);
                }
                break;
        }

        if(!isUnlock) return;

        #endregion


        // An id that passes both gates but has no case below opens nothing.
        if (!this.IsForbidden((int)functionId))
        {

            switch (functionId)
            {
                case FunctionId.CHAPTER:
                    QYGlobalData.Instance.IsTalkingToNpc = false;
                    // A null param gives 0 and any non-null param gives -1; the param's own value
                    // is not read.
                    int is_task = param == null ? 0 : -1;

                    QSceneManager.Instance.ChangeScene(4, is_task);
                    break;
                case FunctionId.GUARDIAN:
                case FunctionId.DAEMON_GUARDIAN:
                    // GUARDIAN and DAEMON_GUARDIAN open the same list screen.
                    QUIManager.Instance.CreateUI(EUIID.UI_GuardianList);
                    break;
                case FunctionId.GUILD:
                    QUIManager.Instance.CreateUI(EUIID.UI_GuildMainNew);
                    break;
                case FunctionId.WORLD_BOSS:
                    // When given, param must hold a boxed int; null falls back to 2. The
                    // controller is looked up on the new UI's root and set up right after
                    // creation.
                    int type = param != null ? (int)param : 2;
                    QUIManager.UI_Instance ui = QUIManager.Instance.CreateUI(EUIID.UI_WorldBossEnter);
                    QWorldBossEnterUIController controller = ui.objRoot.GetComponent<QWorldBossEnterUIController>();
                    controller.InitUIInfo(type);
                    break;
                case FunctionId.SLIME:
                case FunctionId.TREASURE_CAT:
                    // SLIME and TREASURE_CAT share one activity screen and pass their own id so it
                    // knows which to show.
                    QUIManager.UI_Instance uiInstance = QUIManager.Instance.CreateUI(EUIID.UI_Activity);
                    QActivityUIController uiController = uiInstance.objRoot.GetComponent<QActivityUIController>();
                    uiController.SetParam((int)functionId);
                    break;
                case FunctionId.ACTIVITY_SUMMARY:
                    QUIManager.Instance.CreateUI(EUIID.UI_ActivitySummary);
                    break;
                case FunctionId.PVP:
                    QUIManager.Instance.CreateUI(EUIID.UI_PVPLadderArena);
                    break;
                case FunctionId.REAL_PVP:
                    QUIManager.Instance.CreateUI(EUIID.UI_RealPVP);
                    break;
                case FunctionId.EXPLORE:
                    QUIManager.Instance.CreateUI(EUIID.UI_MapExplore);
                    break;
                case FunctionId.REFRESH_MONSTER:
                    QUIManager.Instance.CreateUI(EUIID.UI_RandomBattles);
                    break;
                case FunctionId.TEAM:
                    QHuntData.Instance.NeedUpdateHuntStatus = false;
                    QUIManager.Instance.CreateUI(EUIID.UI_Team);
                    break;
                case FunctionId.ADVANCED_PVP:
                    // Unlike the WORLD_BOSS case there is no fallback here, so callers must pass a
                    // boxed int as param.
                    QSceneManager.Instance.ChangeScene(16, (int)param);
                    break;
                case FunctionId.DAILY_CHALLENGE:
                    QUIManager.Instance.CreateUI(EUIID.UI_DailyChallenge);
                    break;
                case FunctionId.VIRTUAL_BATTLE:
                    QUIManager.Instance.CreateUI(EUIID.UI_VirtualBattle);
                    break;
                case FunctionId.CITY_RUINS:
                    QUIManager.Instance.CreateUI(EUIID.UI_CityRuinsEnter);
                    break;
                case FunctionId.FALLEN_WELFARE:
                    QUIManager.Instance.CreateUI(EUIID.UI_Welfare);
                    break;
                case FunctionId.GUILD_FIGHT:
                    QUIManager.Instance.CreateUI(EUIID.UI_GuildFightEnter);
                    break;
                case FunctionId.BAG:
                    QUIManager.Instance.CreateUI(EUIID.UI_Bag);
                    break;
                case FunctionId.ACTIVITY_SUMMARY_2:
                    QUIManager.Instance.CreateUI(EUIID.UI_ActivitySummary2);
                    break;
                case FunctionId.PET_TARGET:
                    QUIManager.Instance.CreateUI(EUIID.UI_PetImprove);
                    break;
                case FunctionId.ETERNAL_TOWER:
                    QUIManager.Instance.CreateUI(EUIID.UI_EternalTower);
                    break;
            }
        }
        else
        {
            this.ShowForbiddenTips();
        }
    }

    /// <summary>
    /// Fetches the shared forbidden text and replaces every %1 placeholder in it with the current
    /// mode's name. FREE_MODE and CUTSCENE_MODE have no case, so for them the text is shown as
    /// fetched.
    /// </summary>
    [ExportToLua]
    public void ShowForbiddenTips()
    {
        string content =QLanguage.GetLangCustom("Common_ForbidFunctionDesc");

        switch (this.gameMode)
        {
            case QGameMode.TEAM_MODE:
                content = content.Replace("%1", QLanguage.GetLangCustom("GameMode_Team"));
                break;
            case QGameMode.EXPLORE_MODE:
                content = content.Replace("%1",QLanguage.GetLangCustom("GameMode_Explore"));
                break;
            case QGameMode.QUICK_MATCH_TEAM_MODE:
                content = content.Replace("%1",QLanguage.GetLangCustom("GameMode_QuickMatchTeam"));
                break;
            case QGameMode.REAL_PVP_MATCH_MODE:
                content = content.Replace("%1",QLanguage.GetLangCustom("GameMode_RealPvpMatch"));
                break;
            case QGameMode.VIRTUAL_BATTLE_MODE:
                content = content.Replace("%1", QLanguage.GetLangCustom("GameMode_VirtualMatch"));
                break;
            case QGameMode.CITY_RUINS:
                content = content.Replace("%1", QLanguage.GetLangCustom("GameMode_CityRuins"));
                break;
            case QGameMode.GUILD_FIGHT:
                content = content.Replace("%1", QLanguage.GetLangCustom("GuildFight"));
                break;
            case QGameMode.AUTO_TREASURE_MAP_MODE:
                content = content.Replace("%1", QLanguage.GetLangCustom("GameMode_AutoTreasueMap"));
                break;
        }

        QCommon.CreateAutoTips(content, 3, 1);
    }

    public void ShowForbidInCombatTips()
    {
        QCommon.CreateAutoTips(QLanguage.GetLangCustom("ForbidInCombat"), 3, 1);
    }

    /// <summary>
    /// Same list lookup as IsForbidden, but typed and inverted: true when the id is not forbidden
    /// in the current mode.
    /// </summary>
    [ExportToLua]
    public bool CanEnterMap(FunctionId id)
    {
        return !this.ForbiddenFunctionList.Contains(id);
    }
}

}
