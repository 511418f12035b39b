namespace CppInterface
{
    public enum EnumGuiEventType
    {
        ClickDown = 0,
    }

    /// <summary>
    /// Hands the GUI events that the native core handles (by control id) to the core.
    /// </summary>
    public class CppGuiEventHandler
    {
        public void Handle(uint ctrlId, EnumGuiEventType eventType, params string[] args)
        {
            LogicCppInterface.HandleGuiEvent(ctrlId, (int)eventType, args);
        }
    }
}
