namespace IoT.DACCallBackWS {
    // Delegate of the generated DAC callback client's DACcallbackCompleted event.
    public delegate void DACcallbackCompletedEventHandler(object sender, DACcallbackCompletedEventArgs e);
}
