using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Canon.MEAPWebSDK.SampleApplication.ScanToWebDAV {

    [Serializable]
    [GeneratedCode("wsdl", "2.0.50727.3038")]
    [XmlType(Namespace = "http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public enum BackgroundAdjustment {
        Auto = 0,
        All = 1,
        RGB = 2,
    }

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void CancelJobCompletedEventHandler(object sender, CancelJobCompletedEventArgs e);

    [Serializable]
    [GeneratedCode("wsdl", "2.0.50727.3038")]
    [XmlType(Namespace = "http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public enum ChangesAllowed128bit {
        None = 0,
        PageEditing = 1,
        SignatureAddition = 2,
        NoteAndSignatureAddition = 3,
        ExceptPageExtraction = 4,
    }

    [Serializable]
    [GeneratedCode("wsdl", "2.0.50727.3038")]
    [XmlType(Namespace = "http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public enum ChangesAllowed256bit {
        None = 0,
        PageEditing = 1,
        SignatureAddition = 2,
        NoteAndSignatureAddition = 3,
        ExceptPageExtraction = 4,
    }

    [Serializable]
    [GeneratedCode("wsdl", "2.0.50727.3038")]
    [XmlType(Namespace = "http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public enum ChangesAllowed40bit {
        None = 0,
        NoteAndSignatureAddition = 1,
        ExceptNoteAdditionAndPageExtraction = 2,
        ExceptPageExtraction = 3,
    }

    [Serializable]
    [GeneratedCode("wsdl", "2.0.50727.3038")]
    [XmlType(Namespace = "http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public enum Color {
        AutoColorMono = 0,
        AutoColorGrayScale = 1,
        FullColor = 2,
        Mono = 3,
        GrayScale = 4,
    }

    [Serializable]
    [GeneratedCode("wsdl", "2.0.50727.3038")]
    [XmlType(Namespace = "http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public enum ContentOrientation {
        Portrait = 0,
        Landscape = 1,
    }

    [Serializable]
    [GeneratedCode("wsdl", "2.0.50727.3038")]
    [XmlType(Namespace = "http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public enum ContinuousScan {
        FeederPlaten = 0,
        PlatenOnly = 1,
        NoContinuousScan = 2,
    }

    [Serializable]
    [GeneratedCode("wsdl", "2.0.50727.3038")]
    [XmlType(Namespace = "http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public enum DensityAdjustment {
        Density1 = 0,
        Density2 = 1,
        Density3 = 2,
        Density4 = 3,
        Density5 = 4,
        Density6 = 5,
        Density7 = 6,
        Density8 = 7,
        Density9 = 8,
    }

    [Serializable]
    [GeneratedCode("wsdl", "2.0.50727.3038")]
    [XmlType(Namespace = "http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public enum DocumentFormat {
        PDF = 0,
        XPS = 1,
        JPEG = 2,
        OOXML = 3,
        OOXML_POWERPOINT = 4,
        OOXML_WORD = 5,
        TIFF = 6,
    }

    [Serializable]
    [GeneratedCode("wsdl", "2.0.50727.3038")]
    [XmlType(Namespace = "http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public enum FrameErase {
        None = 0,
        Sheet = 1,
        Book = 2,
        Punch = 3,
    }

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void GetJobStatusCompletedEventHandler(object sender, GetJobStatusCompletedEventArgs e);

    [Serializable]
    [GeneratedCode("wsdl", "2.0.50727.3038")]
    [XmlType(Namespace = "http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public enum ImageMode {
        Text = 0,
        Photo = 1,
        TextPhoto = 2,
    }

    [Serializable]
    [GeneratedCode("wsdl", "2.0.50727.3038")]
    [XmlType(Namespace = "http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public enum JobState {
        Unknown = 0,
        Pending = 1,
        Processing = 2,
        ProcessingStopped = 3,
        Canceled = 4,
        Aborted = 5,
        Completed = 6,
    }

    [Serializable]
    [GeneratedCode("wsdl", "2.0.50727.3038")]
    [XmlType(Namespace = "http://www.canon.com/ns/active/MEAP-Web/ScanToWebDAV/")]
    public enum JobStateReason {
        JobStarted = 0,
        MediaOk = 1,
        MediaNone = 2,
        MediaBoth = 3,
        ScanStarted = 4,
        ScanCompleted = 5,
        SendStarted = 6,
        JobCanceledByOperator = 7,
        ScannerProcessing = 8,
        SenderProcessing = 9,
        DeviceStopped = 10,
        MediaJam = 11,
        FeederRecoveryError = 12,
        ManuscriptPulledOut = 13,
        MemoryFull = 14,
        JobCanceledBySystem = 15,
        JobCompleted = 16,
        SendError = 17,
        SendLogError = 18,
        ScanError = 19,
        ConnectionTimeout = 20,
        ScanSetting = 21,
        DocumentAttributeError = 22,
    }
}
