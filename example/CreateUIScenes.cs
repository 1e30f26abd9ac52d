public static class CreateUIScenes
{
    public static void Register() { }
}
