/*
 * Drives one enemy as a state machine run from Update, where each frame the branch for the current
 * state moves it through a NavMeshAgent, checks the player, and picks the next state. Every state
 * change is mirrored to the enemy manager's animation state, and most also reset the agent speed
 * through SetNavMeshSpeed. Start finds missing references and calls SpawnNpc, which picks the
 * first state: patrol, wait, or a buried trigger state. GetDamage is the outside entry point that
 * can interrupt any state. Two shared timers and the shared fCurentDistance field carry values
 * between states, so a state must reset them when it takes over. When the game is won or lost, any
 * active enemy walks back to its spawn point and is disabled there.
 */
using UnityEngine;
using UnityEngine.AI;

public class Npc_AI : MonoBehaviour
{
	/// <summary>
	/// Current state that Update switches on. Most changes to it are followed by SetNpcAiAnimState
	/// so the animation matches.
	/// </summary>
	public enum_NpcAiState en_NpcAiState;
	/// <summary>
	/// State to return to after a temporary state such as LOOK_AROUND, GET_DAMAGE or POWER_ATTACK
	/// ends.
	/// </summary>
	public enum_NpcAiState en_PreviousNpcAiState;
	public Npc_EnemyManager m_EnemyManager;
	public GameObject m_PlayerObj;
	public NavMeshAgent m_NavMeshAgent;
	public CapsuleCollider m_CurentCollider;
	/// <summary>
	/// When true, CompliteDeath leaves the capsule collider enabled instead of turning it off.
	/// </summary>
	public bool b_NotRemoveCollider;

	private bool bDead;

	public bool bDemolitionDead;
	public GameObject m_DemolitionObject;
	/// <summary>
	/// Counts hits taken while the manager allows a damage reaction. GetDamage compares it with
	/// i_AngryThreshold and resets it to 0 when a stagger happens.
	/// </summary>
	public int i_AngryStateCounter;

	public bool bUseWait;
	public Waypoint_Union m_Waypoint_Union;
	public bool bLoopWayPoint;
	public int iFirstWaypoint;

	public bool bUseDigOut;
	public GameObject m_DigOut_Sfx;
	public bool bUseDigOutTrigger;
	public Npc_Enemy_Trigger m_DigOutTrigger;

	public Npc_HarmCollider[] m_HarmCollider;
	/// <summary>
	/// Cached length of m_HarmCollider, set in Start before SpawnNpc loops over it.
	/// </summary>
	private int i_NumHarmCollider;

	public bool bFly;
	public bool bSetFlyHeight;
	public float fSetFlyHeight;
	/// <summary>
	/// Lowest local height of the manager's transform while flying. The descent in Update clamps to
	/// it.
	/// </summary>
	public float fFlyHeight;
	/// <summary>
	/// Added to the flying height to give the agent height, and with the collider radius sets where
	/// the collider center sits.
	/// </summary>
	public float fBaseFlyShift;

	public bool drawLookAround;
	public bool drawVisibility;
	public bool drawFullDetection;

	public bool bFreezeAgent;

	private Vector3 vCurWayPoint;
	public int iCurWayPoint;
	public int iTotalWayPoint;
	private Vector3 vStartPosition;

	public float fLifePoints = 100;
	/// <summary>
	/// Set from fLifePoints in SpawnNpc, so it holds the life value the enemy started with.
	/// </summary>
	private float fStartLifePoints = 100;
	public float fDemagePoints = 10;

	public int i_AngryThreshold = 3;
	public float fDigOutDistance = 3;
	public float fLashOutDist = 6.0f;
	public float fEnemyDemagerAttacDistance = 1.5f;
	public float fEnemyAttacDelayTime = 0.25f;
	/// <summary>
	/// False while a flying enemy is still sinking toward fFlyHeight. SetHuntPlayer and GetDamage
	/// clear it to start the descent, and Update sets it back once the height is reached.
	/// </summary>
	private bool bArriveNavMeshHeight = true;

	public float fLookAroundRange = 30.0f;
	public float fLookAroundField = 0.3f;
	public float fVisibilityRange = 20.0f;
	public float fFieldOfView = 0.7f;
	public float fFullDetectionDist = 20.0f;

	/// <summary>
	/// Shared throttle timer. Most states add deltaTime to it and act only when it passes a small
	/// threshold, so it must be reset on state changes.
	/// </summary>
	public float fTimeCounter_01;
	private float fTimeCounter_02;
	private int iCounter_01;

	//Move Speed
	public float fCurentMoveSpeed = 1.0f;
	public float fCurentRotSpeed = 1.0f;
	public float fHitWalkSpeed = 0.5f;
	public float fSilentWalkSpeed = 2.0f;
	public float fWalkSpeed = 5.0f;
	public float fRunSpeed = 10.0f;
	public float fFustRunSpeed = 15.0f;
	private float fCalmRotSpeed = 5.0f;

	private float fFreezeAgentTime = 1;
	/// <summary>
	/// Patrol step direction for the back-and-forth route, +1 going up the list and -1 coming back.
	/// </summary>
	private int iWaypointCountDirect = 1;
	/// <summary>
	/// Distance at which a waypoint or the start point counts as reached. SpawnNpc replaces this
	/// default with the agent's stopping distance plus its radius.
	/// </summary>
	private float fWayPointDistCorrect = 1.0f;
	/// <summary>
	/// WAIT time before a LOOK_AROUND pause starts. It is set to a new random value each time.
	/// </summary>
	private float fTimeCounter_End = 10;

	/// <summary>
	/// Last measured distance to the player. It is written by CanSeeTarget, GetPlayerDistance and
	/// the TRIGGER state, and read by the hunt states and SetFlyFalling.
	/// </summary>
	private float fCurentDistance;
	private float fOldDistance;
	/// <summary>
	/// Random distance band set in CanSeeTarget. A walking or silent hunter closer than this
	/// switches to running.
	/// </summary>
	private float fDistanceSpeedAttack;
	private int iChangeStateDelay;

	private float f_ChangeHeightSpeed = 1.0f;

	private Vector3 vCurentShift;

	private bool bFirstDemage;
	public bool bUseAttack;

	//*** footsteps
	public bool b_UseFootSteps;
	public float f_WalkFootStepsTime = 0.5f;
	public float f_RunFootStepsTime = 0.3f;
	public float f_CurentFootStepsTime = 0f;

	public GameObject mAfterDeath;

	// Use this for initialization
	void Start ()
	{ //*** Automatic finder
		if(m_EnemyManager == null)
		m_EnemyManager = GetComponentInChildren<Npc_EnemyManager>();
		if(m_PlayerObj == null)
		m_PlayerObj = GameObject.FindWithTag("Player");

		if(m_NavMeshAgent == null)
		m_NavMeshAgent = (NavMeshAgent)this.GetComponent(typeof(NavMeshAgent));

		if(m_CurentCollider == null)
		m_CurentCollider = (CapsuleCollider)this.GetComponent(typeof(CapsuleCollider));

		// A high acceleration lets the agent reach a new speed almost at once when SetNavMeshSpeed
		// changes it.
		m_NavMeshAgent.acceleration = 100;

		i_NumHarmCollider = m_HarmCollider.Length;

		if(m_Waypoint_Union != null) iTotalWayPoint = m_Waypoint_Union.WayPointsList.Count;
		// Each enemy adds itself to the game's total. The death paths raise iEnemyCounter, so the
		// two counts can be compared.
		GameParameter.instace.iTotalEnemy++;

		// SpawnNpc must come after the lookups above, because it reads the agent, colliders, harm
		// colliders and waypoint count.
		SpawnNpc();
	}

	// Update is called once per frame
	void Update ()
	{
		switch(en_NpcAiState)
		{
			case enum_NpcAiState.NPC_AI_DEFAULT: //*** just test case state
			break;

			case enum_NpcAiState.NPC_AI_DISAPPEAR:
				// Sinks the enemy by one unit per second, and destroys it once it is below -5 in
				// world height.
				vCurentShift = transform.position;
				vCurentShift.y -= Time.deltaTime;
				transform.position = vCurentShift;

				if(vCurentShift.y < -5)
				TryDestroy();
			break;

			case enum_NpcAiState.NPC_AI_PATROL:
				float fWaypointDist = Vector3.Distance(vCurWayPoint, transform.position);

				// Picks the next waypoint only on arrival. Between arrivals the agent keeps its
				// current destination.
				if(fWaypointDist < fWayPointDistCorrect)
				{
					int i_CurwayPointNum = iCurWayPoint;

					if(bLoopWayPoint)
					{
						iCurWayPoint += 1;
						if(iCurWayPoint > iTotalWayPoint-1)
						{
							iCurWayPoint = 0;
						}
					}
					else //*** way point up-> down-> up-> ...
					{
      					// Ping-pong route. With 4 waypoints and index 3, the index becomes 4,
      					// which is past the end, so the direction flips and 4-2 gives 2. Coming
      					// down from index 0 gives -1, which flips back and jumps to 1.
      					iCurWayPoint += iWaypointCountDirect;
						if(iCurWayPoint > iTotalWayPoint-1)
						{
							//*** return to start position
							iWaypointCountDirect = -1;
							iCurWayPoint -= 2;
						}
						if(iCurWayPoint < 0)
						{
							//*** return to start position
							iWaypointCountDirect = 1;
							iCurWayPoint = 1; //*** Don't return to first, because npc stay at old place.
						}
					}

					vCurWayPoint = m_Waypoint_Union.WayPointsList[iCurWayPoint].t_Waypoint_Node.position;
					MoveToward(vCurWayPoint);
					SetNavMeshSpeed(en_NpcAiState);

					//*** Check Waypoint type
					if(m_Waypoint_Union.WayPointsList[i_CurwayPointNum].en_WayPointType == enum_WayPointType.WAIPOINT_BREATHER)
					{
						bFreezeAgent = true;
						SetFreezeAgentState(bFreezeAgent);

						m_NavMeshAgent.Stop();

						en_PreviousNpcAiState = en_NpcAiState;
						en_NpcAiState = enum_NpcAiState.NPC_AI_LOOK_AROUND;
						// Each breather pause lowers the patrol field-of-view threshold by 0.2,
						// which widens the view cone used by later CanSeeTarget calls.
						fFieldOfView -= 0.2f;
						m_EnemyManager.SetNpcAiAnimState(en_NpcAiState);

						// Pause length from about 9 to 17 seconds.
						fFreezeAgentTime = 8 + Random.RandomRange(1f,8f);
					}
				}

				fTimeCounter_01 += Time.deltaTime;
				if(fTimeCounter_01 > 0.1f) //*** Set peak for Process time control
				{
					fTimeCounter_01 = 0;
					// Sight is tried first. If the player is not seen, being inside
					// fFullDetectionDist is enough to start a hunt.
					if(CanSeeTarget(fVisibilityRange))
					{
						SetHuntPlayer();
						m_EnemyManager.SetAngryFx();
					}
					else
					{
						if(CheckPlayerDistance(fFullDetectionDist))
						{
							SetHuntPlayer();
							m_EnemyManager.SetAngryFx();
						}
					}
				}

				//*** footsteps
				if(b_UseFootSteps)
				{
					UpdateFootSteps();
				}
			break;

			case enum_NpcAiState.NPC_AI_LOOK_AROUND:
				// Counts the pause down, then restores the state saved before the pause, which is
				// PATROL or WAIT. Restarting the agent here lets patrol continue to the waypoint
				// set before the pause.
				fFreezeAgentTime -= Time.deltaTime;
				if(fFreezeAgentTime < 0)
				{
					fTimeCounter_01 = 0;

					bFreezeAgent = false;
					SetFreezeAgentState(bFreezeAgent);
					en_NpcAiState = en_PreviousNpcAiState;
					m_EnemyManager.SetNpcAiAnimState(en_NpcAiState);
				}

				fTimeCounter_01 += Time.deltaTime;
				if(fTimeCounter_01 > 0.05f) //*** Set peak for Process time control
				{
					fTimeCounter_01 = 0;
					// Uses the longer look-around range. CanSeeTarget also switches to
					// fLookAroundField while in this state.
					if(CanSeeTarget(fLookAroundRange))
					{
						m_EnemyManager.SetAngryFx();
						SetHuntPlayer();
					}
					else
					{
						if(CheckPlayerDistance(fFullDetectionDist))
						{
							SetHuntPlayer();
							m_EnemyManager.SetAngryFx();
						}
					}
				}
			break;

			case enum_NpcAiState.NPC_AI_HUNT_SILENT:
				fTimeCounter_01 += Time.deltaTime;
				if(fTimeCounter_01 > 0.1f) //*** Set peak for Process time control
				{
					fTimeCounter_01 = 0;
					MoveToward(m_PlayerObj.transform.position);

					GetPlayerDistance();
					// 0.995 is a very narrow cone of roughly 5.7 degrees around the player's
					// forward direction. The silent stalker breaks into a run only when the player
					// looks almost straight at it.
					if(CanPlayerSeeEnemy(0.995f))
					{
						en_NpcAiState = enum_NpcAiState.NPC_AI_HUNT_RUN;
						SetNavMeshSpeed(en_NpcAiState);
						m_EnemyManager.SetNpcAiAnimState(en_NpcAiState);
						if(bFly) SetFlyFalling();
					}

					// Also breaks into a run if the player got out of sight range or came inside
					// the random band fDistanceSpeedAttack. This check can run in the same tick as
					// the one above and repeat the state change.
					if((fCurentDistance > fVisibilityRange) || (fCurentDistance < fDistanceSpeedAttack))
					{
						en_NpcAiState = enum_NpcAiState.NPC_AI_HUNT_RUN;
						m_EnemyManager.SetLashOutFx();
						SetNavMeshSpeed(en_NpcAiState);
						m_EnemyManager.SetNpcAiAnimState(en_NpcAiState);
					}
				}

				//*** footsteps
				if(b_UseFootSteps)
				{
					UpdateFootSteps();
				}
			break;

			case enum_NpcAiState.NPC_AI_HUNT_WALK:
				fTimeCounter_01 += Time.deltaTime;
				if(fTimeCounter_01 > 0.1f) //*** Set peak for Process time control
				{
					fTimeCounter_01 = 0;
					MoveToward(m_PlayerObj.transform.position);

					GetPlayerDistance();
					if((fCurentDistance > fVisibilityRange) || (fCurentDistance < fDistanceSpeedAttack))
					{
						en_NpcAiState = enum_NpcAiState.NPC_AI_HUNT_RUN;
						SetNavMeshSpeed(en_NpcAiState);
						m_EnemyManager.SetNpcAiAnimState(en_NpcAiState);
						if(bFly) SetFlyFalling();
						m_EnemyManager.SetLashOutFx();
					}
				}

				//*** footsteps
				if(b_UseFootSteps)
				{
					UpdateFootSteps();
				}
			break;

			case enum_NpcAiState.NPC_AI_HUNT_RUN:
				fTimeCounter_01 += Time.deltaTime;
				if(fTimeCounter_01 > 0.1f) //*** Set peak for Process time control
				{
					fTimeCounter_01 = 0;
					MoveToward(m_PlayerObj.transform.position);

					GetPlayerDistance();
					// Inside fLashOutDist the enemy commits to the fastest charge speed.
					if(fCurentDistance < fLashOutDist)
					{
						en_NpcAiState = enum_NpcAiState.NPC_AI_LASH_OUT;
						SetNavMeshSpeed(en_NpcAiState);
						m_EnemyManager.SetLashOutFx();
						m_EnemyManager.SetNpcAiAnimState(en_NpcAiState);
						if(bFly) SetFlyFalling();
					}
				}

				//*** footsteps
				if(b_UseFootSteps)
				{
					UpdateFootSteps();
				}
			break;

			case enum_NpcAiState.NPC_AI_LASH_OUT:
				fTimeCounter_01 += Time.deltaTime;
				// Follows the player almost every frame, since the charge needs a fresh
				// destination at full speed.
				if(fTimeCounter_01 > 0.01f) //*** Set peak for Process time control
				{
					fTimeCounter_01 = 0;
					MoveToward(m_PlayerObj.transform.position);
				}
				// Counts down the delay set by AFTER_ATTACK. It is 0 or below on other entries, so
				// the distance check runs at once.
				fTimeCounter_02 -= Time.deltaTime;
				if(fTimeCounter_02 < 0)
				{
					GetPlayerDistance();
					Debug.Log("NPC_AI_LASH_OUT Distance");
					Debug.Log(fCurentDistance);
					// An attack starts only when the player is in hit range and the manager
					// reports it is free to attack. Otherwise the charge goes on.
					if((fCurentDistance < fEnemyDemagerAttacDistance) && m_EnemyManager.bFreeForAttack)
					{
					Debug.Log("Attack Distance");
						Debug.Log(fCurentDistance);
						en_PreviousNpcAiState = enum_NpcAiState.NPC_AI_LASH_OUT;
						bUseAttack = true;
						en_NpcAiState = enum_NpcAiState.NPC_AI_ATTACK;
						m_EnemyManager.SetNpcAiAnimState(en_NpcAiState);
						fTimeCounter_02 = 0;
					}
				}

				//*** footsteps
				if(b_UseFootSteps)
				{
					UpdateFootSteps();
				}
			break;

			case enum_NpcAiState.NPC_AI_ATTACK:
				fTimeCounter_01 += Time.deltaTime;
				if(fTimeCounter_01 > 0.1f) //*** Set peak for Process time control
				{
					fTimeCounter_01 = 0;
					MoveToward(m_PlayerObj.transform.position);
				}

				// bUseAttack makes each entry into ATTACK deal damage once, after
				// fEnemyAttacDelayTime. With the default of 0.25 the harm colliders fire a quarter
				// second after the attack begins.
				if(bUseAttack)
				{
					fTimeCounter_02 += Time.deltaTime;
					if(fEnemyAttacDelayTime < fTimeCounter_02)
					{
						//*** For need DemolitionDead
						if(bDemolitionDead)
						{
						m_DemolitionObject.GetComponent<ExplosionObject>().f_Life = 1.0f;
						m_DemolitionObject.GetComponent<ExplosionObject>().SetDemage(1);
						}
						else //*** Normal Demage
						{
							for(int i = 0; i < i_NumHarmCollider; i++)
							{
								if(m_HarmCollider[i] != null)
								{
								m_HarmCollider[i].SetActive();
								}
							}
						}
					
					// Setting the throttle timer to -10 stops MoveToward here for about ten
					// seconds, unless the switch to AFTER_ATTACK below resets it first.
					fTimeCounter_02 = 0;
					fTimeCounter_01 = -10; //*** skip attack for small delay after harm
					bUseAttack = false;
					m_EnemyManager.SetAttackFx();
					}
				}

				// Once the manager is free to attack again, the enemy waits in AFTER_ATTACK before
				// it can strike again.
				if(m_EnemyManager.bFreeForAttack)
				{ //*** Prepare next NPC_AI_ATTACK if player close to
					en_NpcAiState = enum_NpcAiState.NPC_AI_AFTER_ATTACK;
					m_EnemyManager.SetNpcAiAnimState(en_NpcAiState);
					SetNavMeshSpeed(en_NpcAiState);
					// Random.Range with ints gives 5 to 9, so the wait before the next strike is
					// 0.5 to 0.9 seconds.
					fTimeCounter_02 = Random.Range(5, 10);
					fTimeCounter_02 /= 10;
					fTimeCounter_01 = 0;
				}
				RotateTowards(m_PlayerObj.transform);
			break;

			case enum_NpcAiState.NPC_AI_AFTER_ATTACK:
				{
					// Checks the distance every frame. If the player has stepped out of hit range,
					// the enemy chases again in LASH_OUT with no delay.
					GetPlayerDistance();
				
					if(fCurentDistance > fEnemyDemagerAttacDistance)
					{
						en_NpcAiState = enum_NpcAiState.NPC_AI_LASH_OUT;
						SetNavMeshSpeed(en_NpcAiState);
						m_EnemyManager.SetNpcAiAnimState(en_NpcAiState);
						fTimeCounter_02 = 0;
					}
					else
					{
						fTimeCounter_02 -= Time.deltaTime;
						if(fTimeCounter_02 < 0)
						{
							//*** Attack player again
							if(m_EnemyManager.bFreeForAttack)
							{
								en_PreviousNpcAiState = enum_NpcAiState.NPC_AI_LASH_OUT;
								bUseAttack = true;
								en_NpcAiState = enum_NpcAiState.NPC_AI_ATTACK;
								m_EnemyManager.SetNpcAiAnimState(en_NpcAiState);
									fTimeCounter_02 = 0;
							}
						}
						RotateTowards(m_PlayerObj.transform);
					}
				}
			break;

			case enum_NpcAiState.NPC_AI_POWER_ATTACK:
				fTimeCounter_01 += Time.deltaTime;
				if(fTimeCounter_01 > 0.2f) //*** Set peak for Process time control
				{
					fTimeCounter_01 = 0;
					MoveToward(m_PlayerObj.transform.position);
				}

				// Leaves this state for the saved previous state as soon as the manager reports it
				// is free.
				if(m_EnemyManager.bFreeForAttack)
				{ //*** Change Attack to after attack
					en_NpcAiState = en_PreviousNpcAiState;
					m_EnemyManager.SetNpcAiAnimState(en_NpcAiState);
					SetNavMeshSpeed(en_NpcAiState);
				}
			break;

			case enum_NpcAiState.NPC_AI_WAIT:
				fTimeCounter_01 += Time.deltaTime;
				// After fTimeCounter_End seconds of standing, the enemy starts a 10 second
				// LOOK_AROUND pause and returns to WAIT afterwards. The next wait lasts 5 to 9
				// seconds.
				if(fTimeCounter_01 > fTimeCounter_End)
				{
					fTimeCounter_01 = 0;
					fTimeCounter_End = 5 + Random.Range(0,5);

					en_PreviousNpcAiState = en_NpcAiState;
					en_NpcAiState = enum_NpcAiState.NPC_AI_LOOK_AROUND;

					fFreezeAgentTime = 10;
					m_EnemyManager.SetNpcAiAnimState(en_NpcAiState);
				}

				// This state uses the second timer to throttle detection, because the first one is
				// already busy timing the wait.
				fTimeCounter_02 += Time.deltaTime;
				if(fTimeCounter_02 > 0.05f) //*** Set peak for Process time control
				{
					fTimeCounter_02 = 0;
					if(CanSeeTarget(fVisibilityRange))
					{
						SetHuntPlayer();
						m_EnemyManager.SetAngryFx();
					}
					else
					{
						if(CheckPlayerDistance(fFullDetectionDist))
						{
							SetHuntPlayer();
							m_EnemyManager.SetAngryFx();
						}
					}
				}
				break;

			case enum_NpcAiState.NPC_AI_DIG_OUT:
				// Stays frozen until the manager reports the dig-out animation is done, then turns
				// the collider on, restarts the agent and charges.
				if(m_EnemyManager.bDigOutComplite)
				{
					bFreezeAgent = false;
					m_CurentCollider.enabled = true;
					SetFreezeAgentState(bFreezeAgent);
					en_NpcAiState = enum_NpcAiState.NPC_AI_HUNT_RUN;
					m_EnemyManager.SetNpcAiAnimState(en_NpcAiState);
				}
				break;

			case enum_NpcAiState.NPC_AI_TRIGGER:
				// Proximity dig-out. The player's distance is checked every 0.05 seconds against
				// fDigOutDistance.
				if(bUseDigOut)
				{
					fTimeCounter_01 += Time.deltaTime;
					if(fTimeCounter_01 > 0.05f) //*** Set peak for Process time control
					{
						fTimeCounter_01 = 0;
						fCurentDistance = GetDistanceFromTo(m_PlayerObj.transform.position, transform.position);
						if(fCurentDistance < fDigOutDistance)
						{
							// SpawnNpc turned the agent off for the buried enemy, so it has to be
							// turned back on before it can move.
							m_NavMeshAgent.enabled = true;
							en_NpcAiState = enum_NpcAiState.NPC_AI_DIG_OUT;
							m_EnemyManager.SetNpcAiAnimState(en_NpcAiState);
							if(m_DigOut_Sfx != null)
							{
							 Instantiate(m_DigOut_Sfx, transform.position, Quaternion.identity);
							}
						}
					}
				}
				// Second way out of the trigger state: an external trigger object that reports it
				// is on.
				if(bUseDigOutTrigger && m_DigOutTrigger.b_TriggerOn)
				{
					m_NavMeshAgent.enabled = true;
					en_NpcAiState = enum_NpcAiState.NPC_AI_DIG_OUT;
					m_EnemyManager.SetNpcAiAnimState(en_NpcAiState);
					if(m_DigOut_Sfx != null)
					{
						Instantiate(m_DigOut_Sfx, transform.position, Quaternion.identity);
					}
				}
				break;

			case enum_NpcAiState.NPC_AI_GET_DAMAGE:
				// The hit reaction lasts until the manager allows damage again. The enemy then
				// goes back to the previous state, which GetDamage set to HUNT_RUN.
				if(m_EnemyManager.bFreeForGetDemage)
				{
					en_NpcAiState = en_PreviousNpcAiState;
					m_EnemyManager.SetNpcAiAnimState(en_NpcAiState);
					SetNavMeshSpeed(en_NpcAiState);
					//*** reset NPC
					if(bFly) SetFlyFalling();
				}
			break;

			case enum_NpcAiState.NPC_AI_DEATH:
			// The flag is cleared at once, so CompliteDeath runs a single time even if the state
			// has not changed yet.
			if(m_EnemyManager.bFreeForDeath)
			{
				m_EnemyManager.bFreeForDeath = false;
				CompliteDeath();
			}
			break;

			case enum_NpcAiState.NPC_AI_DEATH_FLY:
			if(bFly)
			{
				Vector3 vCurFly = m_EnemyManager.transform.localPosition;
				// The timer grows by ten times deltaTime and is used as the fall speed, so the
				// fall speeds up. After one second it is falling at about 10 units per second.
				fTimeCounter_01 += Time.deltaTime*10;
				vCurFly.y -= Time.deltaTime*fTimeCounter_01;

				// Stops at local height 0 and clears bFly, which lets the check below finish the
				// death.
				if(vCurFly.y < 0)
				{
					vCurFly.y = 0;
					bFly = false;
				}
				m_EnemyManager.transform.localPosition = vCurFly;

				//*** Fly collider correct
				vCurFly.y += fBaseFlyShift;
				m_NavMeshAgent.height = vCurFly.y; //*** NavMesh need more times for good height -> some failures found
				vCurFly.y -= m_CurentCollider.radius;
				vCurFly.x = m_CurentCollider.center.x;
				vCurFly.z = m_CurentCollider.center.z;
				m_CurentCollider.center = vCurFly;
			}

			// A flying death ends only after landing, and it disables physics and the collider
			// here instead of calling CompliteDeath.
			if(m_EnemyManager.bFreeForDeath && !bFly)
			{
				en_NpcAiState = enum_NpcAiState.NPC_AI_DISABLE;
				m_NavMeshAgent.Stop();
				Collider EnemyCollider = GetComponent<Collider>();
				EnemyCollider.attachedRigidbody.useGravity = false;
				EnemyCollider.attachedRigidbody.Sleep();
				EnemyCollider.enabled = false;
				GameParameter.instace.iEnemyCounter++;
			}
			break;

			case enum_NpcAiState.NPC_AI_WIN:
				// The returning enemy is disabled once it reaches its spawn point. The animation
				// is told WAIT, so it stands idle while the logic state is DISABLE.
				float fStartPointDist = Vector3.Distance(vStartPosition, transform.position);
				if(fStartPointDist < fWayPointDistCorrect)
				{
					en_NpcAiState = enum_NpcAiState.NPC_AI_WAIT;
					m_EnemyManager.SetNpcAiAnimState(en_NpcAiState);
					en_NpcAiState = enum_NpcAiState.NPC_AI_DISABLE;
				}
			break;
		}

		// After a win or a loss, every enemy that is not already returning, disabled, still buried,
		// dying or sinking walks home. Its animation is set to PATROL while the logic state becomes WIN.
		if(GameParameter.instace.bGameFail || GameParameter.instace.bGameWin)
		{
			if(en_NpcAiState != enum_NpcAiState.NPC_AI_WIN && en_NpcAiState != enum_NpcAiState.NPC_AI_DISABLE && en_NpcAiState != enum_NpcAiState.NPC_AI_TRIGGER
				&& en_NpcAiState != enum_NpcAiState.NPC_AI_DEATH && en_NpcAiState != enum_NpcAiState.NPC_AI_DEATH_FLY && en_NpcAiState != enum_NpcAiState.NPC_AI_DISAPPEAR)
			{
				en_NpcAiState = enum_NpcAiState.NPC_AI_PATROL;
				m_EnemyManager.SetNpcAiAnimState(en_NpcAiState);
				en_NpcAiState = enum_NpcAiState.NPC_AI_WIN;
				bFreezeAgent = false;
				SetFreezeAgentState(bFreezeAgent);
				SetNavMeshSpeed(en_NpcAiState);
				MoveToward(vStartPosition);
			}
		}

		//*** For fly Only
		//*** Set correct NavMesh height
		if(bFly && !bArriveNavMeshHeight && m_EnemyManager != null)
		{
			Vector3 vCurH = m_EnemyManager.transform.localPosition;
			vCurH.y -= Time.deltaTime*f_ChangeHeightSpeed;

			if(vCurH.y < fFlyHeight)
			{
				vCurH.y = fFlyHeight;
				bArriveNavMeshHeight = true;
			}
			m_EnemyManager.transform.localPosition = vCurH;
			vCurH.y += fBaseFlyShift;
			m_NavMeshAgent.height = vCurH.y; //*** NavMesh need more times for good height -> some failures found
			vCurH.y -= m_CurentCollider.radius;
			vCurH.x = m_CurentCollider.center.x;
			vCurH.z = m_CurentCollider.center.z;
			m_CurentCollider.center = vCurH;
		}
		//*** For fly Only
	}

	void SpawnNpc()
	{
		// Arrival distance equals the agent's stopping distance plus its radius, so arrival checks
		// can succeed where the agent stops short of the exact point.
		fWayPointDistCorrect = m_NavMeshAgent.stoppingDistance; //*** Waypoint correct distance
		fWayPointDistCorrect += m_NavMeshAgent.radius;

		fStartLifePoints = fLifePoints;
		vStartPosition = transform.position;

		//*** Check Demage HarmCollider
		if(m_HarmCollider != null)
		{
			// Copies this enemy's damage value into every harm collider, so they hit with
			// fDemagePoints when turned on during an attack.
			for(int i = 0; i < i_NumHarmCollider; i++)
			{
				if(m_HarmCollider[i] != null)
				{
				m_HarmCollider[i].fDemage = fDemagePoints;
				}
			}
		}

		//*** init trigger
		if(m_DigOutTrigger != null)
		{
			bUseDigOutTrigger = true;
		}
		else
		{
			bUseDigOutTrigger = false;
		}

		if(bFly)
		{
		}

		//*** Default State
		if(m_Waypoint_Union != null && !bUseWait)
		{
			SetPatrol();
		}
		else //*** Wait
		{
			m_NavMeshAgent.Stop();
			bUseWait = true;
			en_NpcAiState = enum_NpcAiState.NPC_AI_WAIT;
			fTimeCounter_End = 3.0f;

			if(bUseDigOut) //*** wait for dig out case
			{
				en_NpcAiState = enum_NpcAiState.NPC_AI_TRIGGER;
				// A buried enemy has its agent turned off until the TRIGGER state wakes it.
				m_NavMeshAgent.enabled = false;
			}

			// Only a waiting enemy gets its collider on now. A buried one waits for DIG_OUT to
			// enable it.
			if(en_NpcAiState == enum_NpcAiState.NPC_AI_WAIT)
			{
				if(m_CurentCollider != null)
				{
				m_CurentCollider.enabled = true;
				}
				fTimeCounter_End = 5 + Random.Range(0,5);
				m_EnemyManager.SetNpcAiAnimState(enum_NpcAiState.NPC_AI_WAIT);
			}
		}
	}

	void MoveToward(Vector3 vPosition)
	{
		m_NavMeshAgent.SetDestination(vPosition);
	}

	void SetPatrol()
	{
		if(m_CurentCollider != null)
		{
		m_CurentCollider.enabled = true;
		}
		en_NpcAiState = enum_NpcAiState.NPC_AI_PATROL;
		iCurWayPoint = iFirstWaypoint;

		// A start index past the end of the list falls back to waypoint 0 and overwrites
		// iFirstWaypoint to match.
		if(iCurWayPoint > iTotalWayPoint-1)
		{
			iCurWayPoint = 0;
			iFirstWaypoint = 0;
		}

		vCurWayPoint = m_Waypoint_Union.WayPointsList[iCurWayPoint].t_Waypoint_Node.position;
		MoveToward(vCurWayPoint);
		SetNavMeshSpeed(en_NpcAiState);
		m_EnemyManager.SetNpcAiAnimState(en_NpcAiState);
	}

	void RotateTowards(Transform target)
	{
 		Vector3 direction = (target.position - transform.position).normalized;
 		Quaternion lookRotation = Quaternion.LookRotation(direction);
 		// Slerp with deltaTime times the rotation speed turns part of the way each frame, so the
 		// facing eases toward the target.
 		transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime*fCurentRotSpeed);
	}

	void SetFreezeAgentState(bool bCurentFreeze)
	{
		if(bCurentFreeze)
		{
			m_NavMeshAgent.Stop();
		}
		else
		{
			m_NavMeshAgent.Resume();
		}
	}

	/// <summary>
	/// Returns true only when the player is within fViewRange, inside the view cone, and the first
	/// collider hit by a ray toward the player is tagged Player. The distance and the random
	/// lash-out band are updated even when it returns false.
	/// </summary>
	bool CanSeeTarget(float fViewRange)
	{
		bool retVal = false;
		fCurentDistance = Vector3.Distance(m_PlayerObj.transform.position, transform.position); //*** Always distance need

		fOldDistance = fCurentDistance;

		// Random.Range(0,5) gives 0 to 4, so with fLashOutDist 6 the band is 4 to 8.
		fDistanceSpeedAttack = fLashOutDist + Random.Range(0,5) - 2;

		if(fCurentDistance > fViewRange)
		{
			return retVal;
		}

		Vector3 v_dir = (m_PlayerObj.transform.position - transform.position).normalized;

		// The dot product of facing and the direction to the player is compared with a cosine
		// threshold. A value of 0.7 means about 45 degrees each side, and 0.3 means about 72
		// degrees.
		float fFieldCorrrect = Vector3.Dot(v_dir, transform.forward);
		float fFieldOfViewCorrect = fFieldOfView;
		if(en_NpcAiState == enum_NpcAiState.NPC_AI_LOOK_AROUND) fFieldOfViewCorrect = fLookAroundField;

		if(fFieldCorrrect > fFieldOfViewCorrect)
		{
			RaycastHit hit;
			Vector3 direction = m_PlayerObj.transform.position-transform.position;
			Physics.Raycast(transform.position, direction, out hit, fViewRange);

			if(hit.collider.tag == "Player")
			{
				retVal = true;
			}
		}

		return retVal;
	}

	bool CanPlayerSeeEnemy(float fCurentFieldOfView)
	{
		bool retVal = false;

		// Same cone test, but from the player's facing toward the enemy, with no range or
		// line-of-sight check.
		Vector3 v_dir = (transform.position - m_PlayerObj.transform.position).normalized;

		float fFieldCorrrect = Vector3.Dot(v_dir, m_PlayerObj.transform.forward);
		if(fFieldCorrrect > fCurentFieldOfView)
		{
			retVal = true;
		}

		return retVal;
	}

	void GetPlayerDistance()
	{
		fOldDistance = fCurentDistance;
		fCurentDistance = Vector3.Distance(m_PlayerObj.transform.position, transform.position);
	}

	bool CheckPlayerDistance(float fChekDistance)
	{
		bool retVal = false;
		float fCurentDist = Vector3.Distance(m_PlayerObj.transform.position, transform.position);
		if(fCurentDist < fChekDistance)
		{
			retVal = true;
		}

		return retVal;
	}

	public float GetDistanceFromTo(Vector3 v_PositionFrom, Vector3 v_PositionTo)
	{
		float retVal = 0;
		retVal = Vector3.Distance(v_PositionFrom, v_PositionTo);
		return retVal;
	}

	void SetHuntPlayer()
	{
		iCounter_01 = 0;
		// Random.Range(0,2) below returns 0 or 1, a coin flip.
		iChangeStateDelay = Random.Range(5,10);

		GetPlayerDistance();
		fOldDistance = fCurentDistance;
		int iRndMoveCase = Random.Range(0,2);
		// 0.95 is a cone of about 18 degrees. If the player is not facing the enemy, it stalks
		// silently or walks. If the player is facing it, it walks or runs.
		if(!CanPlayerSeeEnemy(0.95f))
		{
			if(iRndMoveCase == 1)
			{
				en_NpcAiState = enum_NpcAiState.NPC_AI_HUNT_SILENT;
			}
			else
			{
			en_NpcAiState = enum_NpcAiState.NPC_AI_HUNT_WALK;
			}
		}
		else
		{
			if(iRndMoveCase == 1)
			{
				en_NpcAiState = enum_NpcAiState.NPC_AI_HUNT_WALK;
			}
			else
			{
				en_NpcAiState = enum_NpcAiState.NPC_AI_HUNT_RUN;
			}
		}

		bFreezeAgent = false;
		SetFreezeAgentState(bFreezeAgent);
		m_EnemyManager.SetNpcAiAnimState(en_NpcAiState);
		SetNavMeshSpeed(en_NpcAiState);
		MoveToward(m_PlayerObj.transform.position);
		if(bFly) SetFlyFalling();
		// Starts the flying descent. Update lowers the model until it reaches fFlyHeight.
		bArriveNavMeshHeight = false;
	}

	void SetFlyFalling()
	{
		// Time to reach the player at the current speed, used to spread the descent. For example,
		// 20 units at speed 10 takes 2 seconds, and a height of 3 then falls at 1.5 units per
		// second, or 1.8 after the 20 percent margin.
		float fTimeToPlayer = fCurentDistance/fCurentMoveSpeed;
		f_ChangeHeightSpeed = m_EnemyManager.transform.localPosition.y/fTimeToPlayer;
		f_ChangeHeightSpeed *= 1.2f;
	}

	public bool GetDamage(float fCurentDamage)
	{
		//*** if disable
		if(en_NpcAiState == enum_NpcAiState.NPC_AI_DISABLE)
		return false;

		//*** Get Demage
		fLifePoints -= (fCurentDamage * GameParameter.instace.fAdjustment_Damage);
		Debug.Log("Get Damage");
		Debug.Log(fCurentDamage.ToString());

		//*** Death
		if(fLifePoints <= 0)
		{
			// bDead makes SetDeath run once, and further hits after death return false.
			if(!bDead)
			{
				SetDeath();
			}
			bDead = true;
			return false;
		}

		//*** check attack mod
		if(m_EnemyManager.bFreeForGetDemage)
		{
			// Decides whether a hit staggers the enemy. The very first hit always does. After
			// that, hits are ignored until the counter reaches i_AngryThreshold, and then each hit
			// has a 1 in i_AngryThreshold chance. With 3, the third hit after a stagger is the
			// first with a one-in-three chance.
			int iDmgRnd = Random.Range(0,i_AngryThreshold);
			i_AngryStateCounter++;
			if(i_AngryStateCounter < i_AngryThreshold)
			{
				iDmgRnd = 0;
			}
			if(!bFirstDemage)
			{
				iDmgRnd = 1;
				bFirstDemage = true;
			}
			 if(iDmgRnd == 1)
			{
				// A stagger never interrupts an attack or an ongoing hit reaction. The method
				// returns true only when a stagger starts.
				if(en_NpcAiState != enum_NpcAiState.NPC_AI_GET_DAMAGE && en_NpcAiState != enum_NpcAiState.NPC_AI_ATTACK && en_NpcAiState != enum_NpcAiState.NPC_AI_POWER_ATTACK)
				{
				bFreezeAgent = false;
				i_AngryStateCounter = 0;
				SetFreezeAgentState(bFreezeAgent);
				//*** wake n Angry
				en_PreviousNpcAiState = enum_NpcAiState.NPC_AI_HUNT_RUN;
				bArriveNavMeshHeight = false;

				en_NpcAiState = enum_NpcAiState.NPC_AI_GET_DAMAGE;
				SetNavMeshSpeed(en_NpcAiState);
				m_EnemyManager.SetNpcAiAnimState(en_NpcAiState);
				GetPlayerDistance();
				if(bFly) SetFlyFalling();
				return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Sets the agent speed for states that move. States not listed keep the last speed. The run
	/// states also switch footsteps to the faster interval, and nothing in this class sets it back.
	/// </summary>
	void SetNavMeshSpeed(enum_NpcAiState en_NpcAiState)
	{
		switch(en_NpcAiState)
		{
			case enum_NpcAiState.NPC_AI_GET_DAMAGE:
				fCurentMoveSpeed = fHitWalkSpeed;
				m_NavMeshAgent.speed = fCurentMoveSpeed;
			break;

			case enum_NpcAiState.NPC_AI_HUNT_SILENT:
				fCurentMoveSpeed = fSilentWalkSpeed;
				m_NavMeshAgent.speed = fCurentMoveSpeed;
			break;

			case enum_NpcAiState.NPC_AI_PATROL:
				fCurentMoveSpeed = fWalkSpeed;
				m_NavMeshAgent.speed = fCurentMoveSpeed;
			break;

			case enum_NpcAiState.NPC_AI_HUNT_WALK:
				fCurentMoveSpeed = fWalkSpeed;
				m_NavMeshAgent.speed = fCurentMoveSpeed;
			break;

			case enum_NpcAiState.NPC_AI_HUNT_RUN:
				fCurentMoveSpeed = fRunSpeed;
				m_NavMeshAgent.speed = fCurentMoveSpeed;
				f_WalkFootStepsTime = f_RunFootStepsTime;
			break;

			case enum_NpcAiState.NPC_AI_LASH_OUT:
				fCurentMoveSpeed = fFustRunSpeed;
				m_NavMeshAgent.speed = fCurentMoveSpeed;
				f_WalkFootStepsTime = f_RunFootStepsTime;
			break;

			case enum_NpcAiState.NPC_AI_DEATH:
				fCurentMoveSpeed = 0.5f;
				m_NavMeshAgent.speed = fCurentMoveSpeed;
			break;

			case enum_NpcAiState.NPC_AI_DEATH_FLY:
				fCurentMoveSpeed = 0.0f;
				m_NavMeshAgent.speed = fCurentMoveSpeed;
			break;

			case enum_NpcAiState.NPC_AI_AFTER_ATTACK:
				fCurentMoveSpeed = 0.0f;
				m_NavMeshAgent.speed = fCurentMoveSpeed;
			break;

			case enum_NpcAiState.NPC_AI_WIN:
				fCurentMoveSpeed = fWalkSpeed;
				m_NavMeshAgent.speed = fCurentMoveSpeed;
			break;
		}
	}

	void SetDeath()
	{
		Debug.Log("SetDeath");
		// Death goes through the manager's death animation. A flying enemy first falls in
		// DEATH_FLY, with the fall timer reset to 0.
		en_PreviousNpcAiState = enum_NpcAiState.NPC_AI_PATROL;
		en_NpcAiState = enum_NpcAiState.NPC_AI_DEATH;
		if(bFly)
		{
			en_NpcAiState = enum_NpcAiState.NPC_AI_DEATH_FLY;
			fTimeCounter_01 = 0;
		}
		SetNavMeshSpeed(en_NpcAiState);
		m_EnemyManager.SetNpcAiAnimState(en_NpcAiState);

		if(bDemolitionDead) //*** Impossible to kill, need demolition
		{
			m_DemolitionObject.GetComponent<ExplosionObject>().f_Life = 20.0f;
			m_DemolitionObject.GetComponent<ExplosionObject>().SetDemage(1);
		}
	}

	void CompliteDeath()
	{
		// Turns off navigation and physics so the body stays in place. The collider is removed so
		// the body does not block others, unless b_NotRemoveCollider is set.
		en_NpcAiState = enum_NpcAiState.NPC_AI_DISABLE;
		m_NavMeshAgent.Stop();
		m_NavMeshAgent.enabled = false;
		GameParameter.instace.iEnemyCounter++;
		//***  die without collider for remove stuck
		if(m_CurentCollider != null && m_CurentCollider.enabled == true)
		{
			m_CurentCollider.attachedRigidbody.useGravity = false;
			m_CurentCollider.attachedRigidbody.Sleep();
			if(!b_NotRemoveCollider) m_CurentCollider.enabled = false;
		}

	    if (mAfterDeath != null)
	      mAfterDeath.SetActive (true);

		// Bodies of ordinary enemies are passed to the decal manager.
		if(!bDemolitionDead) ef_DecalManager.instance.AddEnemy(gameObject);
	}

	void UpdateFootSteps()
	{
		// Time-based stepping plays one step sound each f_WalkFootStepsTime seconds, whatever the
		// frame rate.
		if(f_CurentFootStepsTime < Time.time)
		{
		f_CurentFootStepsTime = Time.time + f_WalkFootStepsTime;
		m_EnemyManager.SetStepFx();
		}
	}

	void OnDrawGizmos()
	{
		// Runs in the editor too, and keeps the options apart: dig-out turns off waiting, and
		// waiting turns off the dig-out trigger.
		if(bUseDigOut)
		{
		bUseWait = false;
		}

		if(bUseWait)
		{
		bUseDigOutTrigger = false;
		}

		if(drawLookAround)
		{
			Gizmos.color = Color.blue;
			Gizmos.DrawWireSphere(transform.position, fLookAroundRange);
			// Turns the cosine threshold back into a half-angle in degrees. It is doubled because
			// DrawFrustum takes the full field of view.
			float fHalfAngle = Mathf.Acos(fLookAroundField);
			fHalfAngle *= 180/Mathf.PI;
			Gizmos.DrawFrustum(transform.position, fHalfAngle*2, fLookAroundRange, 1, 1);
		}

		if(drawVisibility)
		{
			Gizmos.color = Color.green;
			Gizmos.DrawWireSphere(transform.position, fVisibilityRange);
			float fHalfAngle = Mathf.Acos(fFieldOfView);
			fHalfAngle *= 180/Mathf.PI;
			Gizmos.DrawFrustum(transform.position, fHalfAngle*2, fVisibilityRange, 1, 1);
		}

		if(drawFullDetection)
		{
			Gizmos.color = Color.red;
			Gizmos.DrawWireSphere(transform.position, fFullDetectionDist);
		}

		// Editor preview of the flying height. It sets the model to fSetFlyHeight above fFlyHeight
		// and sizes the agent and collider to match.
		if(bFly && m_EnemyManager != null && bSetFlyHeight)
		{
			Vector3 vCurH = m_EnemyManager.transform.localPosition;
			vCurH.y = fSetFlyHeight + fFlyHeight;
			m_EnemyManager.transform.localPosition = vCurH;
			vCurH.y += fBaseFlyShift;
			m_NavMeshAgent.height = vCurH.y; //*** NavMesh need more times for good height -> some failures found
			vCurH.y -= m_CurentCollider.radius;
			vCurH.x = m_CurentCollider.center.x;
			vCurH.z = m_CurentCollider.center.z;
			m_CurentCollider.center = vCurH;
		}
	}

	public void TryDestroy()
	{
		// Unity's overloaded equality makes a destroyed component compare equal to null, so
		// repeated calls after destruction do nothing.
		if(this == null)
			return;

		Destroy(gameObject);
	}

	public void SetDisappear()
	{
		// Sinking and destruction are handled each frame by the DISAPPEAR case in Update.
		en_NpcAiState = enum_NpcAiState.NPC_AI_DISAPPEAR;
	}
}
