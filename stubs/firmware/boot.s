; Stand-in for the TOSBoot boot loader (TOSBootLoader/bl_<platform>.srec) that MoteConfig writes
; into the boot section of an OTAP-enabled mote: at reset it jumps to the application, the place
; where the real one would first copy a new image from external flash. firmware.targets links it
; at byte address 0x1f800, the 2 KB boot section of ATmega128/1281, and writes it as S-records.
        .text
        .global boot
boot:   jmp 0
