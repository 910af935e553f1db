public static class kontrolaMajmuni
{
}
