namespace GameEvents
{
    public delegate void GameEventCallbackDelegate<T>(T gameEvent) where T : GameEvent;
}
