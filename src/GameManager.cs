/// <summary>
/// The player's choices, kept across scene loads: child indexes, 0 being the first.
/// </summary>
public class GameManager
{
    static GameManager instance;

    public int carNmbr, FrontL, BackL, TopL, Sticker, Tyre, Bumper;
    // The soap on the car in the washing scene, 0 to 1.
    public float SoapVal;

    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }
}
