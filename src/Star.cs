/*
 * Animates a level marker's stars and flag. PlayStarSpecial and JustPlayStar make the stars
 * transparent and enlarged, and Update then reveals them one at a time: fade in, then shrink to
 * scale 1. When the last star finishes after PlayStarSpecial on the highest unlocked level, it
 * raises Player.MaxLevelID, runs the next marker's PlayFlagSpecial and refreshes SetionSelect.
 * PlayFlagSpecial fades the marker in while sliding it down 20 units to its resting position.
 * SetionSelect's click handler invokes Restore.
 */
using UnityEngine;

public class Star : MonoBehaviour {

    //星星父物体,包涵星星数量小于3颗的情况
    public GameObject[] star;

    /// <summary>
    /// The star reveal stops when CurrentPlayNum reaches this count.
    /// </summary>
    public int StarNum;

    public int CurrentPlayNum;

    public bool isPlayStarSpe;

    public bool isPlayFlagSpe;

    /// <summary>
    /// These flags mark the phase: true means fading in, and false means easing scale or position.
    /// </summary>
    private bool isStarSpeIndex = true;
    private bool isFlagSpeIndex = true;

    public Vector3 OrV3;

    public Vector3 airV3;

    private bool IsNextFlag;
	// Use this for initialization
	void Start () {
        airV3 = new Vector3();
	}
	
	// Update is called once per frame
	void Update () {
        
        if (isPlayStarSpe)
        {
            if (isStarSpeIndex)
            {
                Color BaseColor = star[CurrentPlayNum].transform.renderer.material.color;
                // Alpha rises by 0.05 per frame, so a star starting at 0 takes about 20 frames to
                // pass 0.95.
                star[CurrentPlayNum].transform.renderer.material.color = new Color(BaseColor.r, BaseColor.g, BaseColor.b, BaseColor.a + 0.05f);
                if (star[CurrentPlayNum].transform.renderer.material.color.a > 0.95f)
                {
                    isStarSpeIndex = false;
                }
            }
            else
            {
                airV3.Set(1f,1f,1f);
                // Each frame removes 10% of the remaining gap; from 1.2 the gap goes 0.2 to 0.18
                // and so on, ending after 7 frames.
                star[CurrentPlayNum].transform.localScale = Vector3.Lerp(star[CurrentPlayNum].transform.localScale, airV3, 0.1f);
                if (star[CurrentPlayNum].transform.localScale.x - 1f <= 0.1f)
                {
                    CurrentPlayNum++;
                    isStarSpeIndex = true;
                    
                    // The pop sound marks the start of each following star; the first star after
                    // PlayStarSpecial is silent.
                    if (CurrentPlayNum == StarNum)
                    {
                        isPlayStarSpe = false;
                        CurrentPlayNum = 0;
                        if (IsNextFlag)
                        {
                            IsNextFlag = false;
                            // PlayFlagSpecial sets the new level's difficulty to 0, which is not
                            // 4, so the SetFlag call that follows shows it and its route.
                            Player.GetPlayer().SetMaxLevelID(Player.GetPlayer().MaxLevelID + 1);
                            SetionSelect.GetSetion().ButSpe[Player.GetPlayer().MaxLevelID].PlayFlagSpecial();
                            SetionSelect.GetSetion().SetFlag();
                        }
                    }
                    else
                    {
                        MusicManager.Instance.PlaySpe("星星_弹出声效");
                    }
                }
            }
        }

        if (isPlayFlagSpe)
        {
            if (isFlagSpeIndex)
            {
                Color BaseColor = transform.renderer.material.color;
                transform.renderer.material.color = new Color(BaseColor.r, BaseColor.g, BaseColor.b, BaseColor.a + 0.05f);
                if (transform.renderer.material.color.a > 0.95f)
                {
                    isFlagSpeIndex = false;
                }
            }
            else
            {
                // The 20-unit drop shrinks by 10% per frame and ends after about 51 frames, once
                // the remaining gap is under 0.1.
                transform.localPosition = Vector3.Lerp(transform.localPosition, OrV3, 0.1f);
                if (transform.localPosition.y - OrV3.y < 0.1f)
                {
                    isPlayFlagSpe = false;
                    isFlagSpeIndex = true;
                }
            }
        }
	}

    public void SetStarNum(int Num){
        StarNum = Num;
        for (int i = 0; i < star.Length; i++)
        {
            if (i < Num)
            {
                star[i].active = true;
                
            }
            else
            {
                star[i].active = false;
            }
        }
    }

    public void PlayStarSpecial(int Num,int LevelID)
    {
        SetStarNum(Num);

        for (int i = 0; i < star.Length; i++)
        {
            Color BaseColor = star[i].transform.renderer.material.color;
            star[i].transform.renderer.material.color = new Color(BaseColor.r, BaseColor.g, BaseColor.b, 0);
            airV3.Set(1.2f,1.2f,1.2f);
            star[i].transform.localScale = airV3;
        }
        isPlayStarSpe = true;

        // An unlock is queued only when the finished level is the highest unlocked one and not the
        // last level.
        if (LevelID == Player.GetPlayer().MaxLevelID && LevelID != Player.GetPlayer().LevelDif.Length - 1)
        {
            IsNextFlag = true;
        }
    }

    /// <summary>
    /// Works like PlayStarSpecial without the unlock check; it starts from 1.3 and plays the sound
    /// for the first star at once.
    /// </summary>
    public void JustPlayStar(int Num)
    {
        MusicManager.Instance.PlaySpe("星星_弹出声效");
        SetStarNum(Num);

        for (int i = 0; i < star.Length; i++)
        {
            Color BaseColor = star[i].transform.renderer.material.color;
            star[i].transform.renderer.material.color = new Color(BaseColor.r, BaseColor.g, BaseColor.b, 0);
            airV3.Set(1.3f, 1.3f, 1.3f);
            star[i].transform.localScale = airV3;
        }
        isPlayStarSpe = true;
    }
    

    public void PlayFlagSpecial()
    {
        gameObject.active = true;
        Player.GetPlayer().SetLevelDif(Player.GetPlayer().MaxLevelID, 0);

        GetComponent<UIStateToggleBtn>().SetState(Player.GetPlayer().LevelDif[Player.GetPlayer().MaxLevelID]);
        Color BaseColor = transform.renderer.material.color;
        transform.renderer.material.color = new Color(BaseColor.r, BaseColor.g, BaseColor.b, 0);
        // Records the current position as the resting point, so the marker must be at rest when
        // this is called.
        OrV3 = transform.localPosition;
        airV3.Set(OrV3.x, OrV3.y + 20, OrV3.z);
        transform.localPosition = airV3;
        isPlayFlagSpe = true;
    }
    public void Restore()
    {
        airV3.Set(1,1,1);
        transform.localScale = airV3;
        // Runs through Invoke 0.2 s after a level click; it undoes the 1.2 enlargement and opens
        // the gun panel.
        SetionSelect.GetSetion().SectiongButSpe(int.Parse(name.Substring(11,1)));
    }
}
