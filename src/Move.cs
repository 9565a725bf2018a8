/*
 * Animates this object's local scale or local position once per fixed physics step, using the
 * routine chosen by m_Motion. The one-shot pulses (SIZE_BIG_SMALL, OPEN_POP) wait until
 * StartMotion sets the shared m_Timer to 1, and they stop by setting it back to 0. The LOOP_
 * routines advance m_Timer on every step and never stop.
 */
using UnityEngine;


public class Move : MonoBehaviour
{
	public enum MOTION
	{
		SIZE_BIG_SMALL = 0,
		OPEN_POP = 1,
		LOOP_UP_DOWN = 100,
		LOOP_SMALL_BIG,
		LOOP_LEFT_RIGHT,
		/// <summary>
		/// No case in FixedUpdate handles MOTION_TANK, so setting it makes the component do
		/// nothing.
		/// </summary>
		MOTION_TANK = 200,
	}

	private GameObject m_It;
	private Vector3 m_TempVec = new Vector3();
	public MOTION m_Motion;
	public float m_Move;
	int m_Timer;

	//--------------------------------------------- 
	public void StartMotion()
	{
		m_Timer = 1;
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}

	void Awake()
	{
		m_It = gameObject;
	}


	void FixedUpdate()
	{
		switch (m_Motion)
		{
			case MOTION.SIZE_BIG_SMALL:
				Motion_SIZE_BIG_SMALL();
				break;

			case MOTION.OPEN_POP:
				Motion_OPEN_POP();
				break;


			case MOTION.LOOP_UP_DOWN:
				Motion_LOOP_UP_DOWN();
				break;

			case MOTION.LOOP_SMALL_BIG:
				Motion_LOOP_SMALL_BIG();
				break;

			case MOTION.LOOP_LEFT_RIGHT:
				Motion_LOOP_LEFT_RIGHT();
				break;
		}
	}


	void Motion_SIZE_BIG_SMALL()
	{
		if (m_Timer > 0)
		{
			m_Timer++;

			float fSize = 1;
			// Scale trace: timer 2 gives 1.04, 5 gives 1.1, 9 gives 0.98, 10 gives 0.95 and 14
			// gives 0.99. At 15 fSize keeps its default of 1, so the last write restores normal
			// size as the pulse stops.
			if (m_Timer < 5)
			{
				fSize += 0.02f * (m_Timer);
			}
			else if (m_Timer < 10)
			{
				fSize = 1.1f - 0.03f * (m_Timer - 5);
			}
			else if (m_Timer < 15)
			{
				fSize = 0.95f + 0.01f * (m_Timer - 10);
			}
			else
			{
				m_Timer = 0;
			}
			m_TempVec.Set(fSize, fSize, fSize);
			transform.localScale = m_TempVec;
		}
	}


	void Motion_OPEN_POP()
	{
		if (m_Timer > 0)
		{
			m_Timer++;

			float fSize = 1;
			// Grows to 1.04 by timer 4 and still gives 1.04 at 5, then shrinks to 1.0 by 9; at 10
			// it writes scale 1 and stops.
			if (m_Timer < 5)
			{
				fSize += 0.01f * (m_Timer);
			}
			else if (m_Timer < 10)
			{
				fSize = 1.04f - 0.01f * (m_Timer - 5);
			}
			else
			{
				m_Timer = 0;
			}
			m_TempVec.Set(fSize, fSize, fSize);
			transform.localScale = m_TempVec;
		}
	}

	void Motion_LOOP_UP_DOWN()
	{
		m_Timer++;

		// Each 20-step cycle moves ten steps down, then ten up. Because the timer reaches 1 before
		// the first test, the first downward stretch lasts only nine steps.
		if (m_Timer % 20 < 10)
		{
			m_TempVec = transform.localPosition;
			m_TempVec.y -= m_Move;
			transform.localPosition = m_TempVec;
		}
		else
		{
			m_TempVec = transform.localPosition;
			m_TempVec.y += m_Move;
			transform.localPosition = m_TempVec;
		}
	}

	void Motion_LOOP_LEFT_RIGHT()
	{
		m_Timer++;

		if (m_Timer % 20 < 10)
		{
			m_TempVec = transform.localPosition;
			m_TempVec.x -= m_Move;
			transform.localPosition = m_TempVec;
		}
		else
		{
			m_TempVec = transform.localPosition;
			m_TempVec.x += m_Move;
			transform.localPosition = m_TempVec;
		}
	}



	void Motion_LOOP_SMALL_BIG()
	{
		m_Timer++;


		// Repeats every 10 steps on x and y only, with z kept at 1. Remainders 0 to 4 give 1.0 to
		// 1.4, and 5 to 9 give 1.5 down to 1.1; for example, timer 7 gives 1.3.
		if (m_Timer % 10 < 5)
		{
			m_TempVec.Set(1 + (m_Timer % 10) * 0.1f, 1 + (m_Timer % 10) * 0.1f, 1);
		}
		else
		{
			m_TempVec.Set(1.5f - ((m_Timer % 10) - 5) * 0.1f, 1.5f - ((m_Timer % 10) - 5) * 0.1f, 1);
		}


		transform.localScale = m_TempVec;
	}

}
