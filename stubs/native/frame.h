/* Frame layout shared by the stand-ins for PeldaLor_SDK6620.dll, RealtekAPI.dll and the switch.
 * Written for these stand-ins from ETHflash_Lib's calls, not from any vendor document.
 * Multi-byte fields are big-endian.
 *   0  destination MAC         6  source MAC        12  EtherType 0x88B5 (IEEE local experimental)
 *  14  command; the switch's answers carry it with FRAME_REPLY set, so a capture that also sees
 *      the tool's own outgoing frames never takes a request for an answer
 *  15  status (answers: 0 = done)
 *  16  image size / register address
 *  20  checksum (byte sum) / register value
 *  24  sequence id
 *  28  ack id (answers) / payload length (write)
 *  32  payload (write: the image part)
 * All answer fields lie within the first 100 bytes, the tool's capture length. */
#include <stdint.h>
#include <string.h>

#define FRAME_ETHERTYPE 0x88B5
#define FRAME_REPLY 0x80
#define FRAME_MIN 60
enum { CMD_REG_READ = 1, CMD_ERASE, CMD_START, CMD_WRITE };
enum { OFF_TYPE = 12, OFF_CMD = 14, OFF_STATUS = 15, OFF_SIZE = 16, OFF_SUM = 20, OFF_SEQ = 24, OFF_ACK = 28, OFF_DATA = 32 };

static inline void put32(uint8_t *p, uint32_t v)
{
    p[0] = v >> 24; p[1] = v >> 16; p[2] = v >> 8; p[3] = v;
}

static inline uint32_t get32(const uint8_t *p)
{
    return (uint32_t)p[0] << 24 | (uint32_t)p[1] << 16 | (uint32_t)p[2] << 8 | p[3];
}

/* Clears the header and fills addresses, EtherType and command. */
static inline void frame_head(uint8_t *f, const uint8_t *dst, const uint8_t *src, uint8_t cmd)
{
    memset(f, 0, FRAME_MIN);
    memcpy(f, dst, 6);
    memcpy(f + 6, src, 6);
    f[OFF_TYPE] = FRAME_ETHERTYPE >> 8;
    f[OFF_TYPE + 1] = FRAME_ETHERTYPE & 0xFF;
    f[OFF_CMD] = cmd;
}

/* True for an answer of the switch to the given command that reports success. */
static inline int frame_is_answer(const uint8_t *f, uint8_t cmd)
{
    return ((f[OFF_TYPE] << 8) | f[OFF_TYPE + 1]) == FRAME_ETHERTYPE && f[OFF_CMD] == (cmd | FRAME_REPLY)
        && f[OFF_STATUS] == 0;
}
