/*
 * Eases a bob offset from zero to BobAmount over BobDuration and back again. The caller starts
 * DoBobCycle as a coroutine and reads Offset while it runs.
 */
using UnityEngine;
using System.Collections;
using System;




namespace UnityStandardAssets.Utility
{
	[Serializable]
	public class LerpControlledBob
	{
		public float BobDuration;
		public float BobAmount;
		
		private float m_Offset = 0f;
		
		
		// provides the offset that can be used
		public float Offset()
		{
			return m_Offset;
		}
		
		
		public IEnumerator DoBobCycle()
		{
			// make the camera move down slightly
			float t = 0f;
			while (t < BobDuration)
			{
				// With BobAmount 0.1 and BobDuration 0.2, at t=0.1 the offset is 0.05.
				m_Offset = Mathf.Lerp(0f, BobAmount, t/BobDuration);
				t += Time.deltaTime;
				yield return new WaitForFixedUpdate();
			}
			
			// make it move back to neutral
			t = 0f;
			while (t < BobDuration)
			{
				m_Offset = Mathf.Lerp(BobAmount, 0f, t/BobDuration);
				t += Time.deltaTime;
				yield return new WaitForFixedUpdate();
			}
			// t/BobDuration stops short of 1, so this removes the last partial step.
			m_Offset = 0f;
		}
	}
}
