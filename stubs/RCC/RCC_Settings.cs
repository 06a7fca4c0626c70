// Stand-in for the Realistic Car Controller's shared settings asset: the input settings that
// SettingsControls writes.
public class RCC_Settings
{
    public static readonly RCC_Settings Instance = new RCC_Settings();

    public enum ControllerType { Keyboard, Mobile }
    public enum UIType { UI }

    public ControllerType controllerType;
    public UIType uiType;
    public bool useSteeringWheelForSteering;
    public bool useAccelerometerForSteering;
}
