using System;
using System.Text;
using System.ServiceModel;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using OXPd.Logger;

namespace Ledm
{
    // #####################################################
    // ########## Ledm Enum definitions ####################
    // #####################################################

    [Serializable]
    [XmlType(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
    [XmlRootAttribute("CurrentAlertID", Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/", IsNullable=false)]
    [GeneratedCode("OXPdCodeGenerator","1.0.0.0")]
    public enum CurrentAlertID
    {
        
        ambientTemperatureTooHigh,
        
        antiTheftEnabledSupplyDetected,
        
        autoOffShutdown,
        
        badDuplexerConnection,
        
        badOptionalTrayConnection,
        
        BBCMediaDetected,
        
        BBCMediaDuplexNotSupported,
        
        busyDataReceived,
        
        calibrating,
        
        calibrationInterrupted,
        
        calibrationRequired,
        
        cancelJob,
        
        cannotDuplexCheckRearBin,
        
        cannotDuplexCloseRearBin,
        
        carriageJam,
        
        carriageSubsystemNearEndOfLife,
        
        cartridgeAltered,
        
        cartridgeAlteredNotEnabled,
        
        cartridgeCounterfeit,
        
        cartridgeCounterfeitQuestion,
        
        cartridgeEmpty,
        
        cartridgeExpired,
        
        cartridgeFailure,
        
        cartridgeInWrongOrder,
        
        cartridgeLow,
        
        cartridgeMissing,
        
        cartridgeMissingOrJam,
        
        cartridgeNearlyAltered,
        
        cartridgeNearlyExpired,
        
        cartridgeRefilled,
        
        cartridgesNotEngaged,
        
        cartridgeVeryLow,
        
        clearingPaperPath,
        
        closeCover,
        
        closeDoorOrCover,
        
        closeFrontCovers,
        
        closeFrontDoor,
        
        closePrintheadLatchDoor,
        
        closeUpperRearDoor,
        
        collectionUnitFailure,
        
        collectionUnitMissing,
        
        colorSupplyRunsOut,
        
        [XmlEnum("colorSupplyRunsOut1")]
        colorSupplyRunsOut1,
        
        commBadSerialTransmission,
        
        commChosenPersonalityNotAvailable,
        
        commEIOXBadTransmission,
        
        commEIOXBufferOverflow,
        
        commParallelIOBufferOverflow,
        
        commSerialIOBufferOverflow,
        
        commUSBIOBufferOverflow,
        
        connectingToWeb,
        
        consumableSubscriptionOptionNotSet,
        
        coolDownMode,
        
        copying,
        
        copyJobError,
        
        corruptFileInMemoryCard,
        
        coverSheetFeederOutLower,
        
        coverSheetFeederOutUpper,
        
        cSSPLoadFrontStapler,
        
        cSSPLoadRearStapler,
        
        cutterNearEndOfLife,
        
        defectiveMemory,
        
        deviceInteraction,
        
        diaperFull,
        
        displayMotorStalled,
        
        downloadingFromWeb,
        
        eIODiskNotFunctional,
        
        failedPrintHead,
        
        faxBlocking,
        
        faxBusy,
        
        faxConnecting,
        
        faxDialing,
        
        faxErrorMemoryOut,
        
        faxErrorStorageFull,
        
        faxHWFailure,
        
        faxNoAnswer,
        
        faxNoDialTone,
        
        faxProcessing,
        
        faxReceiveError,
        
        faxReceiving,
        
        faxRedialError,
        
        faxRedialPending,
        
        faxSendError,
        
        faxSending,
        
        faxT30CommError,
        
        fileOperationFailed,
        
        fileSystemFull,
        
        fileSystemPrinterFailure,
        
        fileSystemWriteProtected,
        
        firmwareUpdateAvailable,
        
        fuserJamLowerLeftDoor,
        
        fuserJamLowerRearDoor,
        
        genericJam,
        
        genericProductPrompt,
        
        genuineHP,
        
        genuineHPSuppliesForAnotherPrinter,
        
        hardError,
        
        improperOrientationInTray,
        
        improperShutdown,
        
        incompatibleConsumable,
        
        incompatiblePrintHead,
        
        incorrectCartridge,
        
        incorrectPrintHead,
        
        incorrectSupplies,
        
        initializing,
        
        inkSystemFailed,
        
        inkSystemInitializing,
        
        inkTooLowToPrime,
        
        inPowerSave,
        
        inputTrayFailedToEngage,
        
        inputTrayFailedToDisengage,
        
        inputTrayFailedToOpen,
        
        inputTrayOverLoaded,
        
        inputTraySelectionRequired,
        
        inQuietMode,
        
        inReserveMode,
        
        insertNonSETUPCartridge,
        
        insertOrCloseTray,
        
        insertOrCloseTray2,
        
        insertSETUPCartridge,
        
        installCartridge,
        
        installCleaner,
        
        installDrum,
        
        installFuser,
        
        installSupplies,
        
        installTransferUnit,
        
        insufficientMemory,
        
        internalClockError,
        
        jamInPrinter,
        
        jamInsideFrontDoor,
        
        jamInsideFrontDoorRemoveTransparency,
        
        jamInsideLowerRearDoor,
        
        jamInsideTopCover,
        
        jamInsideUpperRearDoor,
        
        jamInMiddleDrawer,
        
        jamInTray,
        
        jobOnHold,
        
        loadTray,
        
        LOIDSensorBlocked,
        
        LOIDSensorFailure,
        
        maintenanceCartridgeAlmostFull,
        
        maintenanceCartridgeFull,
        
        maintenanceCartridgeMissing,
        
        maintenanceInProgress,
        
        manualDuplex,
        
        manuallyFeed,
        
        manuallyFeedOutputStack,
        
        massStorageFilesFound,
        
        mediaDryTimeWait,
        
        mediaPrompt,
        
        mediaSourceMismatch,
        
        mediaTooLongToAutoDuplex,
        
        mediaTooShortToAutoDuplex,
        
        mediaTooShortToPrint,
        
        mediaUpsideDown,
        
        memoryCardError,
        
        memoryCardInserted,
        
        memoryCardMissing,
        
        memoryCardPhotosFound,
        
        memoryCardPhotosNotFound,
        
        memoryCardReading,
        
        memoryCardRemoved,
        
        memoryCardWriteProtected,
        
        misprint,
        
        missingDuplexer,
        
        missingMemory,
        
        missingPrintHead,
        
        mpaccoActive,
        
        multipleJamsInDuplexPath,
        
        multipleJamsInPaperPath,
        
        multipleMemoryCard,
        
        nonHPSupplyDetected,
        
        nonHPSupplyInUse,
        
        OMASnotTracking,
        
        orderCartridge,
        
        orderDrum,
        
        orderCleaningKit,
        
        orderFuserKit,
        
        orderSupplies,
        
        orderTransferKit,
        
        outputBinClosed,
        
        outputBinFull,
        
        outputBinFullError,
        
        outputBinFullWarning,
        
        outputBinOpened,
        
        outputSensorTriggered,
        
        paused,
        
        performPrinterMaintenance,
        
        performPrintHeadAlignment,
        
        permanentStorageError,
        
        permanentStorageFull,
        
        permanentStorageWriteFail,
        
        personalityJobError,
        
        PHAStartupBlocked,
        
        PHAStartupFailed,
        
        pickMotorStalled,
        
        pictBridgeError,
        
        pleaseWaitMessage,
        
        primeMotorFailure,
        
        printBarStall,
        
        printerError,
        
        printerMispick,
        
        printFailure,
        
        processing,
        
        processingInQuietMode,
        
        proofSheetError,
        
        pumpMotorStalled,
        
        quietModeIgnored,
        
        ready,
        
        realTimeClockFailure,
        
        rearShippingMaterialInPlace,
        
        reloadTransparency,
        
        removeMedia,
        
        removePrintHead,
        
        replaceCartridge,
        
        replaceCartridgeLowStop,
        
        replaceCartridgeOut,
        
        replaceCartridgeOutStop,
        
        replaceDrumLowStop,
        
        replaceDrumOutStop,
        
        replaceCleanKitStop,
        
        replaceFuserKit,
        
        replaceFuserKitStop,
        
        replaceMaintenanceCartridge,
        
        replacePickRoller,
        
        replacePrintHead,
        
        replaceSuppliesLowStop,
        
        replaceSuppliesOutStop,
        
        replaceTransferKit,
        
        replaceTransferKitStop,
        
        reseatCartridge,
        
        reseatDuplexer,

        reseatMaintenanceCartridge,
        
        reseatPrintHead,
        
        rotatePaperInTray,
        
        rotatingCarousel,
        
        scannerAdfDoorOpen,
        
        scannerAdfEmpty,
        
        scannerAdfJam,
        
        scannerAdfLoaded,
        
        scannerAdfMispick,
        
        scannerError,
        
        scannerMaintenanceCleanRollersNeeded,
        
        scannerMaintenanceReplaceRollersNeeded,
        
        scanProcessing,
        
        scanToDestinationNotSet,
        
        scanWaitingForPC,
        
        sehoAtInsertion,
        
        serviceStationStall,
        
        SETUPsupplyUpgradeFailed,
        
        shaidCalibrationCounterFailure,
        
        shaidElectricalFailure,
        
        shaidOOITooEarlyFailure,
        
        sharedAddressError,
        
        shuttingDown,
        
        singleCartridgeMode,
        
        sizeMismatchInTray,
        
        sizeMismatchLargeMediaInTray,
        
        sizeMismatchSmallMediaInTray,
        
        startupRoutineFailed,
        
        startupRoutineInProgress,
        
        storedJobsMemoryFull,
        
        storedJobsMemoryDeviceRemoved,
        
        subscribedPagesLow,
        
        subscribedPagesVeryLow,
        
        subscribedPagesOut,
        
        subscriptionCancellationSuccessful,
        
        subscriptionConsumableNeedsEnrollment,
        
        subscriptionConsumableTemporaryUsageAllowed,
        
        subscriptionImportantMessageAvailable,
        
        subscriptionNeedToConnect,
        
        subscriptionSuccessful,
        
        supplyForwardIncompatible,
        
        supplyMemory,
        
        supplyUpgradeFailed,
        
        supplyUpgradeSuccess,
        
        supportMessageAlert,
        
        thermalProtectionMode,
        
        tonerSealInPlace,
        
        tray2OpenCannotPrintFromTray3,
        
        trayClosed,
        
        trayAlmostEmpty,
        
        trayEmpty,
        
        trayEmptyOrOpen,
        
        trayOpen,
        
        trialConsumableCountExceeded,
        
        typeMismatchInTray,
        
        unableToMopyJob,
        
        unableToStoreJob,
        
        unauthorizedSupply,
        
        unauthorizedSupplyInUse,
        
        unexpectedSizeInTray,
        
        unexpectedTypeInTray,
        
        unknown,
        
        upgradableSupply,
        
        upgradeFailed,
        
        upgrading,
        
        unsupportedCartridge,
        
        usedConsumable,
        
        waitingForRestart,
        
        wasteMarkerCollectorAlmostFull,
        
        wasteMarkerCollectorFull,
        
        wasteMarkerCollectorFullPrompt,
        
        wiperLow,
        
        wiperNoAdvanceDetected,
        
        wiperOut,
        
        wiperVeryLow,
    }
    
    [Serializable]
    [XmlType(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
    [XmlRootAttribute("DSImageResolution", Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/", IsNullable=false)]
    [GeneratedCode("OXPdCodeGenerator","1.0.0.0")]
    public enum DSImageResolution
    {
        
        [XmlEnum("75dpi")]
        Item75dpi,
        
        [XmlEnum("150dpi")]
        Item150dpi,
        
        [XmlEnum("200dpi")]
        Item200dpi,
        
        [XmlEnum("300dpi")]
        Item300dpi,
        
        [XmlEnum("400dpi")]
        Item400dpi,
        
        [XmlEnum("600dpi")]
        Item600dpi,
    }
    
    [Serializable]
    [XmlType(Namespace="http://www.hp.com/schemas/imaging/OXPd/service/jobaccounting/2009/01/13")]
    [XmlRootAttribute(Namespace="http://www.hp.com/schemas/imaging/OXPd/service/jobaccounting/2009/01/13", IsNullable=false)]
    [GeneratedCode("OXPdCodeGenerator","1.0.0.0")]
    public enum DataSource
    {
        
        NetworkIO,
        
        DirectIO,
        
        InternalStorage,
        
        RemovableStorage,
        
        Scanner,
        
        WebService,
        
        Ews,
        
        FaxCard,
        
        Internal,
        
        Other,
        
        IPPWalkup,
    }
    
    [Serializable]
    [XmlType(Namespace="http://www.hp.com/schemas/imaging/con/ledm/2007/09/21")]
    [XmlRootAttribute(Namespace="http://www.hp.com/schemas/imaging/con/ledm/2007/09/21", IsNullable=false)]
    [GeneratedCode("OXPdCodeGenerator","1.0.0.0")]
    public enum DefaultSetting
    {
        
        FactoryDefault,
        
        GroupDefault,
    }
    
    [Serializable]
    [XmlType(TypeName="Destination", Namespace="http://www.hp.com/schemas/imaging/OXPd/service/jobaccounting/2009/01/13")]
    [XmlRootAttribute(Namespace="http://www.hp.com/schemas/imaging/OXPd/service/jobaccounting/2009/01/13", IsNullable=false)]
    [GeneratedCode("OXPdCodeGenerator","1.0.0.0")]
    public enum Destination
    {
        
        InternalStorage,
        
        RemovableStorage,
        
        PrintEngine,
        
        Email,
        
        NetworkFolder,

        Ftp,

        Http,
        
        FaxCard,
        
        Scanner,
        
        WebService,
        
        Other,
        
        Undetermined,
    }
    
    [Serializable]
    [XmlType(TypeName="DisplayType", Namespace="http://www.hp.com/schemas/imaging/con/rest/cloudappplayer/2010/01/18")]
    [XmlRootAttribute("DisplayType", Namespace="http://www.hp.com/schemas/imaging/con/rest/cloudappplayer/2010/01/18", IsNullable=false)]
    [GeneratedCode("OXPdCodeGenerator","1.0.0.0")]
    public enum DisplayType1
    {
        
        CGD,
        
        detachable,
        
        lined,
        
        MGD,
        
        monoLCD,
        
        none,
    }
    
    [Serializable]
    [XmlType(Namespace="http://www.hp.com/schemas/imaging/con/pwg/sm/1.0/")]
    [XmlRootAttribute("DocumentDigitalSignatureSupplied", Namespace="http://www.hp.com/schemas/imaging/con/pwg/sm/1.0/", IsNullable=false)]
    [GeneratedCode("OXPdCodeGenerator","1.0.0.0")]
    public enum DocumentDigitalSignatureWKV
    {
        
        Dss,
        
        None,
        
        Pgp,
        
        Smime,
        
        Xmldsig,
    }
    
    [Serializable]
    [XmlType(Namespace="http://www.hp.com/schemas/imaging/con/pwg/sm/1.0/")]
    [XmlRootAttribute("DocumentFormatSupplied", Namespace="http://www.hp.com/schemas/imaging/con/pwg/sm/1.0/", IsNullable=false)]
    [GeneratedCode("OXPdCodeGenerator","1.0.0.0")]
    public enum DocumentFormatWKV
    {
        
        [XmlEnum("application/octet-stream")]
        applicationoctetstream,
        
        [XmlEnum("application/pdf")]
        applicationpdf,
        
        [XmlEnum("application/postscript")]
        applicationpostscript,
        
        [XmlEnum("application/vnd.pwg-xhtml-print+xml")]
        applicationvndpwgxhtmlprintxml,
        
        [XmlEnum("application/vnd.hp-PCL")]
        applicationvndhpPCL,
        
        [XmlEnum("image/g3fax")]
        imageg3fax,
        
        [XmlEnum("image/jpeg")]
        imagejpeg,
        
        [XmlEnum("image/pwg-raster")]
        imagepwgraster,
        [XmlEnum("image/tiff")]
        imagetiff,
        [XmlEnum("image/tiff-fx")]
        imagetifffx,
        [XmlEnum("text/html")]
        texthtml,
        
        [XmlEnum("text/plain")]
        textplain,
        [XmlEnum("text/plain; charset=ISO-8859-1")]
        textplaincharsetISO88591,
        [XmlEnum("text/plain; charset=US-ASCII")]
        textplaincharsetUSASCII,
        [XmlEnum("text/plain; charset=utf-8")]
        textplaincharsetutf8,
        
        unknown,
    }
    
    [Serializable]
    [XmlType(Namespace="http://www.hp.com/schemas/imaging/con/pwg/sm/1.0/")]
    [XmlRootAttribute("DocumentState", Namespace="http://www.hp.com/schemas/imaging/con/pwg/sm/1.0/",  IsNullable=false)]
    [GeneratedCode("OXPdCodeGenerator","1.0.0.0")]
    public enum DocumentStateWKV
    {
        Aborted,
        Canceled,
        Completed,
        Pending,
        Processing,
    }
    
    [Serializable]
    [XmlType(TypeName="DocumentStateWKV", Namespace="http://www.pwg.org/schemas/2010/12/sm")]
    [XmlRootAttribute("DocumentState", Namespace="http://www.pwg.org/schemas/2010/12/sm",  IsNullable=false)]
    [GeneratedCode("OXPdCodeGenerator","1.0.0.0")]
    public enum DocumentStateWKV1
    {
        Aborted,
        Canceled,
        Completed,
        Pending,
        Processing,
    }
    
    [Serializable]
    [XmlType(Namespace="http://www.hp.com/schemas/imaging/con/certificates/2011/01/19")]
    [GeneratedCode("OXPdCodeGenerator","1.0.0.0")]
    public enum Encoding
    {
        
        none,
        
        base64,
    }

}
