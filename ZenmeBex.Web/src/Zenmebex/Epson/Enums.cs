namespace ZenmeBex.Epson {
    // The names of these members go on the wire as they are spelled (the requests are written with
    // StringEnumConverter, the answers read by name), so they keep the device's spelling.

    /// <summary>
    /// Error of an api call; an answer without error is none.
    /// </summary>
    public enum Error {
        none,
        invalid_access_token
    }

    /// <summary>
    /// Sections of the device data (the fields of a get_device_data response).
    /// </summary>
    public enum Section {
        device_capabilities,
        device_state,
        authorization,
        job_log,
        job_state,
        idcard_state,
        printing_info,
        query_operation
    }

    /// <summary>
    /// Functions of the device a user may use.
    /// </summary>
    public enum Function {
        copy,
        color_print,
        scan,
        mem_print,
        com_print
    }

    /// <summary>
    /// State of the device, of a job or of the authorization.
    /// </summary>
    public enum State {
        idle,
        processing,
        approved,
        done,
        aborted,
        logged_in,
        logged_out
    }

    /// <summary>
    /// Screens of the panel: below 11 the device's native screens, from 11 the server's pages.
    /// </summary>
    public enum Screen {
        home = 0,
        idcard_waiting = 1,
        card_assignment = 11,
        print_all = 12,
        terminal = 13
    }

    /// <summary>
    /// Local authentication operation.
    /// </summary>
    public enum AuthorizeAction {
        login,
        logout
    }

    /// <summary>
    /// Size of a scanned document.
    /// </summary>
    public enum DocumentSize {
        auto_size_detection,
        iso_a3_297x420mm,
        iso_a4_210x297mm,
        iso_a4_rotated_297x210mm,
        iso_a5_148x210mm,
        iso_a5_rotated_210x148mm,
        jis_b5_182x257mm
    }

    public enum Orientation {
        portrait,
        landscape
    }

    public enum ColorMode {
        color,
        monochrome
    }

    public enum CompressionRatio {
        middle
    }

    public enum BindingDirection {
        left
    }

    /// <summary>
    /// On or off, as the device spells a flag.
    /// </summary>
    public enum Boolean {
        on,
        off
    }

    /// <summary>
    /// Type of a job in the job log.
    /// </summary>
    public enum JobType {
        copy,
        scan,
        network_print,
        usb_print,
        mem_print,
        box_print
    }
}
