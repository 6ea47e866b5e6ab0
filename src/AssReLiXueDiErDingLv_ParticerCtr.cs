/*
 * Pauses and resumes a set of particle systems together, hiding or showing the last four entries.
 * It times how long the first system has played so that a resume can skip start delays that have
 * already elapsed.
 */
using UnityEngine;

public class AssReLiXueDiErDingLv_ParticerCtr : MonoBehaviour {

    public ParticleSystem[] myPar;
    private float clock = 0;
    public int index = 4;

    void Start() {
    }

    public void PauseParticle(){

        for (int i = 0; i < myPar.Length; i++)
        {
            myPar[i].Pause();
        }

        // Walks indices Length-1 down to Length-4, so myPar needs at least four entries.
        for (int i = myPar.Length-1; i > myPar.Length-5; i--)
        {
            myPar[i].gameObject.SetActive(false);
        }

    }

    public void StartParticle(){
        myPar[0].gameObject.transform.parent.gameObject.SetActive(true);
        for (int i = 0; i < myPar.Length; i++)
        {
            myPar[i].Play();
            // clock holds the seconds the first system has spent playing, and any system with a
            // shorter delay starts at once. For example, clock 3 and delay 2 sets the delay to 0.
            if (clock> myPar[i].startDelay)
            {
                myPar[i].startDelay = 0;
            }
        }

        for (int i = myPar.Length-1; i > myPar.Length-5; i--)
        {
            myPar[i].gameObject.SetActive(true);
        }


    }

    void checktime()
    {
        if (myPar.Length > 0 && myPar[0].isPlaying)
            clock += Time.deltaTime;

    }

    void Update()
    {
        checktime();
    }


}
