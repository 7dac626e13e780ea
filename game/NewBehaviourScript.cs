/*
 * Initializes the ads service from the public game id and test flag when the component starts,
 * then immediately shows an ad.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public partial class NewBehaviourScript : MonoBehaviour
{
    public string gameId;
    public bool testMode;
    public NewBehaviourScript()
    {
        gameId = "YOUR_GAME_ID";
        testMode = true;
    }

    void Start()
    {
        Advertisement.Initialize(gameId, testMode);
        // Show runs right after Initialize in the same call, without waiting for initialization to
        // finish.
        Advertisement.Show();
    }
}
