// Stand-in for the car's vehicle-physics component, outside code that no registry serves.
// It holds only the five inputs that gameover sets; there is no physics behind them.
public class CarControl : UnityEngine.MonoBehaviour
{
    public int gearInput;
    public float motorInput;
    public float brakeInput;
    public float handbrakeInput;
    public float steerInput;
}
