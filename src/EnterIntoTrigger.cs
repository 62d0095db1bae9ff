/// <summary>
/// Level events raised by trigger zones, action spots, doors and the catch radius; LevelManager receives them.
/// </summary>
public interface EnterIntoTrigger
{
    void Triggered();
    void TriggeredTwo();
    void TriggerSuccess();
    void TriggerFail();
    void DoorTriggered();
}
