using UnityEngine;

public class CoinCounter : MonoBehaviour
{
    /// <summary>
    /// Set by the first CoinCounter to start. Later ones keep running but are not reachable through
    /// instance.
    /// </summary>
    public static CoinCounter instance;

    private int coins_score; 

    // Start is called before the first frame update
    void Start()
    {
        if(instance == null)
        {
            instance = this;
        }
    }

    public void ChangeScore(int coinValue)
    {
        // A negative coinValue lowers the score. There is no upper bound check.
        coins_score += coinValue;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
