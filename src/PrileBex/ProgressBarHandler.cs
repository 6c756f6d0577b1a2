namespace PrileBex { public delegate void ProgressBarHandler(int min, int max, int value); }
