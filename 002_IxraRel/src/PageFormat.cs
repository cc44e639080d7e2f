namespace IxraRel {
    public enum PageFormat {
        DinA4,
        USLetter
    }
}
