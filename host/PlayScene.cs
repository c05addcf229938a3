public static class PlayScene { public static void Build() { } }
