/*
 * Keeps a play allowance, stored through GameSave, that regains one unit every 1800 seconds up to
 * a cap of five. GetPLInfo is the regeneration step: it credits whole elapsed intervals since the
 * stored countdown start, moves that start forward by the credited time, and reports the seconds
 * left and an mm:ss string. CostPL and CanPlayByLimit call it first, so the count is current
 * before it is spent or checked.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PlayLimitMgr : MonoSingleton<PlayLimitMgr>
{
    public struct PLInfo
    {
        public int MaxPL;
        public int LeftPL;
        public int NextRegenSec;
        public string NextRegenDisp;
    }

    private string _keyLeftPL = "PL_LEFT_AMT";
	private string _keyCountdownStartAt = "PL_COUNTDOWN_START_AT";

    private int _currentPlayLimit;
	private int _toRegenerateCD = 1800; //半個小時恢復一次
	private int _maxPlayLimit = 5;

    public static int GetTimeStampNow()
	{
        // Seconds since the Unix epoch in UTC; Convert.ToInt32 rounds the fractional seconds.
        return System.Convert.ToInt32((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
	}

    public int GetLeftPL()
    {
        int pl = GameSave.GetInt(_keyLeftPL, 0);
		// A stored value above the cap is clamped when read, but it is not rewritten.
		if(pl > _maxPlayLimit)
        {
            pl = _maxPlayLimit;
        }
        return pl;
    }

    public void AddLeftPL(int addition = 1)
    {
        int pl = GetLeftPL();
        pl += addition;
		if(pl > _maxPlayLimit)
        {
            pl = _maxPlayLimit;   
        }
        GameSave.SetInt(_keyLeftPL, pl);
    }

    protected bool ReducePL()
    {
        int pl = GetLeftPL();
        if(pl > 0)
        {
            pl--;
            GameSave.SetInt(_keyLeftPL, pl);
            return true;
        }
        return false;
    }

    public int GetCountdownStartAt()
    {
        return GameSave.GetInt(_keyCountdownStartAt, 0);
    }

    protected void SetCountdownStartAt(int timestamp)
    {
        Debug.Log("PL Countdown start at:" + timestamp );
        GameSave.SetInt(_keyCountdownStartAt, timestamp);
    }

    public PLInfo GetPLInfo()
    {
        PLInfo info = new PLInfo();
        info.MaxPL = _maxPlayLimit;
        info.LeftPL = 0;
		info.NextRegenSec = 0;
        info.NextRegenDisp = "";
        int now = GetTimeStampNow();
        int countdownStartAt = GetCountdownStartAt();
        // A stored start of zero means no countdown exists yet, so the first call fills the
        // allowance and starts the clock now.
        if (countdownStartAt == 0)
        {
			//set to current time
			SetCountdownStartAt(now);
			AddLeftPL(_maxPlayLimit);
			info.LeftPL = _maxPlayLimit;
			return info;
        }else
        {
			//count down
            if(now > countdownStartAt && GetLeftPL() < _maxPlayLimit)
            {
				int diff = now - countdownStartAt;
				int newPL = diff / _toRegenerateCD;
				if(newPL > 0)
                {
					AddLeftPL(newPL);
                    // The start moves forward by whole intervals only, so the remainder still
                    // counts. For example, a diff of 4000 credits 2 units, moves the start 3600
                    // seconds forward, and keeps 400 seconds toward the next unit.
                    SetCountdownStartAt(countdownStartAt + (newPL * _toRegenerateCD));
                }

                if(GetLeftPL() < _maxPlayLimit)
                {
                    // With a diff of 4000 this is 1800 - 400 = 1400 seconds, which is shown below
                    // as (23:20).
                    info.NextRegenSec = _toRegenerateCD - (diff % _toRegenerateCD);
                }
            }
        }

        info.LeftPL = GetLeftPL();
		if (info.NextRegenSec > 0)
		{
			int min = info.NextRegenSec / 60;
			int sec = info.NextRegenSec % 60;
			info.NextRegenDisp = "(" + min.ToString("D2") + ":" + sec.ToString("D2") + ")";
		}

        return info;
    }

    public bool CostPL()
    {
        GetPLInfo();
        if(ReducePL())
        {
			// Dropping from full to one below restarts the clock from now, so regeneration is
			// timed from this spend rather than from an old start.
			if (GetLeftPL() == _maxPlayLimit - 1)
			{
                SetCountdownStartAt(GetTimeStampNow());
			}

            return true;
        }
        return false;
    }

    public bool CanPlayByLimit()
    {
        GetPLInfo();
		if (GetLeftPL() > 0)
		{
			return true;
		}else
		{
			Debug.Log("Can not play cause of limit");
			return false;
		}
    }
}
