/*
 * Keeps the bodies of dead enemies, reached through the static instance set in Awake. Npc_AI's
 * CompliteDeath hands each body to AddEnemy, which adds it to the end of the list. When the list
 * holds more than i_MaxEnemy bodies, the oldest is taken off and sinks away through its
 * Npc_AI.SetDisappear, which destroys it below the ground. A body already destroyed is only
 * taken off.
 */
using UnityEngine;
using System.Collections.Generic;

public class ef_DecalManager : MonoBehaviour {

	public static ef_DecalManager instance;

	//** Most bodies kept at once
	public int i_MaxEnemy = 10;

	//** Bodies, the oldest first
	private List<GameObject> m_EnemyList = new List<GameObject>();

	void Awake()
	{
		instance = this;
	}

	//** Add a dead body; past the limit the oldest disappears
	public void AddEnemy(GameObject m_Enemy)
	{
		m_EnemyList.Add(m_Enemy);

		while (m_EnemyList.Count > i_MaxEnemy && m_EnemyList.Count > 0)
		{
			GameObject m_OldEnemy = m_EnemyList[0];
			m_EnemyList.RemoveAt(0);

			if (m_OldEnemy != null)
			{
				Npc_AI m_Npc_AI = m_OldEnemy.GetComponent<Npc_AI>();
				if (m_Npc_AI != null)
					m_Npc_AI.SetDisappear();
			}
		}
	}
}
