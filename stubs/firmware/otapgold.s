; Stand-in for the golden image: the OTAP firmware that MoteConfig puts in slot 0 of a mote's
; external flash (GoldenImage/OtapGold_<platform>.exe). The real one cannot be had; this one holds
; the symbols MoteConfig reads and patches (platform, mote ID, group, routing protocol) and an idle
; loop. Built per platform by firmware.targets with PLATFORM set.
        .text
        .global main
main:   rjmp main

        .data
        .global TOS_PLATFORM
        .type TOS_PLATFORM,@object
        .size TOS_PLATFORM,1
TOS_PLATFORM:   .byte PLATFORM
        .global TOS_LOCAL_ADDRESS
        .type TOS_LOCAL_ADDRESS,@object
        .size TOS_LOCAL_ADDRESS,2
TOS_LOCAL_ADDRESS:      .word 1
        .global TOS_AM_GROUP
        .type TOS_AM_GROUP,@object
        .size TOS_AM_GROUP,1
TOS_AM_GROUP:   .byte 0x7d
        .global TOS_ROUTE_PROTOCOL
        .type TOS_ROUTE_PROTOCOL,@object
        .size TOS_ROUTE_PROTOCOL,1
TOS_ROUTE_PROTOCOL:     .byte 0x90
